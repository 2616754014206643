/*
 * Exposes the device's unique identifier and two values derived from it through Utils, computing
 * each only once and caching it in a static field.
 */
using UnityEngine;

public class DeviceInfo {
	private static int cachedHashGroup = -1;	// cached hash group
	private static string hexUdid = null;	// udid in hex form

	public DeviceInfo() {
	}

	public static string getUdid() {
		return SystemInfo.deviceUniqueIdentifier;
	}

	public static string getHexUdid() {
		if ( hexUdid == null ) {
			string hexString = Utils.get_md5 (SystemInfo.deviceUniqueIdentifier);
			hexUdid = hexString;
		}
		return hexUdid;
	}
	
	public static int getHashGroup() {
		// -1 marks the cache as empty.
		if ( cachedHashGroup == -1 ) {
			int hashGroup = Utils.get_hash_group (SystemInfo.deviceUniqueIdentifier);
			cachedHashGroup = hashGroup;
		}
		return cachedHashGroup;
	}
}
