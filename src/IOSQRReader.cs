using System.Runtime.InteropServices;

using UnityEngine;

public class IOSQRReader
{
  #if UNITY_IPHONE
  [DllImport ("__Internal")]
  private static extern void _Scan (string objectName, string functionName);
  #endif

  public static void Scan(string objectName, string functionName) {
    #if UNITY_IPHONE
    if(Application.platform != RuntimePlatform.OSXEditor) {
      _Scan(objectName, functionName);
    }
    #endif
  }
}
