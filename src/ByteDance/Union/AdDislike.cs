/*
 * Wraps an Android ad object and forwards calls to it: showing its dislike dialog, and registering
 * a listener wrapped in a DislikeInteractionCallback.
 */
using UnityEngine;

namespace ByteDance.Union {
	public sealed class AdDislike
	{
		private readonly AndroidJavaObject ad;

		internal AdDislike(AndroidJavaObject ad)
		{
			this.ad = ad;
		}

		public void ShowDislikeDialog()
		{
			ad.Call("showDislikeDialog");
		}

		public void SetDislikeInteractionCallback(IDislikeInteractionListener listener)
		{
			var callback = new DislikeInteractionCallback(listener);
			ad.Call("setDislikeInteractionCallback", callback);
		}
	}
}
