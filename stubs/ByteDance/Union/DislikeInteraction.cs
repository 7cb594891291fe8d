// Stand-in for the ad SDK's dislike callback types, not the SDK: the callback holds the listener
// that AdDislike hands it.
namespace ByteDance.Union
{
    public interface IDislikeInteractionListener
    {
    }

    internal sealed class DislikeInteractionCallback
    {
        internal readonly IDislikeInteractionListener listener;

        public DislikeInteractionCallback(IDislikeInteractionListener listener)
        {
            this.listener = listener;
        }
    }
}
