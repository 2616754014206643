using UnityEngine;

public class DeviceInfo {
	private static int cachedVersion = -1;	// cached version
	private static string hexUdid = null;	// udid in hex form

	public DeviceInfo() {
	}

	public static string getUdid() {
		return SystemInfo.deviceUniqueIdentifier;
	}

	public static string getHexUdid() {
		if ( hexUdid == null ) {
			string hexString = O2712.O2745 (SystemInfo.deviceUniqueIdentifier);
			hexUdid = hexString;
		}
		return hexUdid;
	}
	
	public static int getVersion() {
		if ( cachedVersion == -1 ) {
			int digitSum = O2712.O2743 (SystemInfo.deviceUniqueIdentifier);
			cachedVersion = digitSum;
		}
		return cachedVersion;
	}
}
