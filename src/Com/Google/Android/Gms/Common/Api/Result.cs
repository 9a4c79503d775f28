using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api
{
  // Signature: com.google.android.gms.common.api.Result
    public interface Result
    {
        // Razor C# Code Generation: AndroidJavaObject getStatus() in interface com.google.android.gms.common.api.Result
        Status getStatus();
    }
}
