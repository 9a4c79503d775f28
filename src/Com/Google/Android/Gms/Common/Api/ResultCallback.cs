/*
 * Generic callback contract whose onResult receives a completed Result of type R.
 */
using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api
{
	// Signature: com.google.android.gms.common.api.ResultCallback
	public interface ResultCallback<R> where R : Com.Google.Android.Gms.Common.Api.Result
	{
		void onResult(R arg_Result_1);
	}
}
