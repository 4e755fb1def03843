// Stand-in for the GameCircle game service: the service never becomes ready.
using System;

public enum GameCirclePopupLocation { BOTTOM_CENTER }

public static class AGSClient {
	public static event Action ServiceReadyEvent;
	public static event Action<string> ServiceNotReadyEvent;

	public static bool IsServiceReady() { return false; }
	public static void Init(bool useJavaOverlay, bool highResImageMode, bool testLocationEnabled) { ServiceNotReadyEvent?.Invoke("stand-in"); }
	public static void SetPopUpLocation(GameCirclePopupLocation location) {}
	public static void ShowGameCircleOverlay() {}
}
