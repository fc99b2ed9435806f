// Stand-in for the Zapr data SDK plug-in (ZaprDataSdkPlugin): the background service is started or stopped and does nothing else.
using UnityEngine;

public class ZaprDataSdkPlugin : MonoBehaviour
{
	bool serviceRunning;

	public void startZaprService() { serviceRunning = true; }
	public void killZaprService() { serviceRunning = false; }
}
