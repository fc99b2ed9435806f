using UnityEngine;
using System.Runtime.InteropServices;

public class GravityController : MonoBehaviour 
{
#if UNITY_IPHONE || UNITY_TVOS
	
	[DllImport("__Internal")]
	private static extern void CMSetAccelerometerAvailable(int available)  ;

#endif
#if UNITY_IPHONE || UNITY_TVOS
	void OnApplicationFocus(bool pauseStatus)
	{
		CMSetAccelerometerAvailable(pauseStatus ? 1 : 0);
	}
	#endif

	#if UNITY_IPHONE || UNITY_TVOS
	void OnDestroy()
	{
		CMSetAccelerometerAvailable(1);
	}
	#endif
}
