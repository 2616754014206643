/*
 * Keeps a key-value dictionary that is saved as JSON under the save path and can be overlaid by a
 * downloaded copy. init applies subclass defaults, replaces them with any saved file, then starts
 * a download. checkFetch must then be polled; when the download succeeds, the fetched keys are
 * merged in and the result is saved.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class JsonStore {
	public string persistPath;		// persist path
	public string resourcePath;		// resource path
	
	public string name = "NOT_ASSIGNED";

	private FileDownloader loader;

	public Dictionary<string, object> values;

	public JsonStore() {
		values = new Dictionary<string, object>();
	}

	public void setDouble(string key, double value) {
		values[key] = value;
	}
	
	public double getDouble(string key) {
		// A missing key throws KeyNotFoundException. Convert accepts whatever numeric type was
		// stored or parsed.
		object obj = values[key];
		double d = Convert.ToDouble (obj);
		return d;
	}
	
	public void setLong(string key, long value) {
		values[key] = value;
	}
	
	public long getLong(string key) {
		object obj = values[key];
		long l = Convert.ToInt64 (obj);
		return l;
	}

	public virtual void setAllDefaultValues() {
	}

	public virtual void printAllValues() {
	}

	public void save() {
		if ( Application.isWebPlayer ) {
			return;
		}
		
		Utils.save_json (values, persistPath);
	}

	public void load(string path) {
		if ( Application.isWebPlayer ) {
			return;
		}
		
		// With no file yet, the current values, normally the defaults, are written out so the next
		// load finds one.
		if (!Utils.file_exists (path)) {
			save ();

			return;
		}
		
		values = Utils.load_into (values, path);
	}

	public void fetch(string url) {
		resourcePath = url;
		loader = new FileDownloader ();

		loader.startDownload (url);
	}
	
	public void refetch() {
		if ( resourcePath != null ) {
			fetch (resourcePath);
		}
	}

	public void init(string storeName, string fileName, string url) {
		name = storeName;
		persistPath = Utils.get_save_path (fileName);
		
		resourcePath = url;
		setAllDefaultValues ();
		load (persistPath);		// load existing
		if ( url != null ) {
			fetch (url);
		}
	}
	
	public void checkFetch() {
		// Runs once per download because the loader is cleared whether or not it failed. On
		// failure the local values stay as they were.
		if ( loader != null && loader.isDone () ) {
			if (!loader.hasError()) {
				string inStr = loader.getText ();
				Dictionary<string, object> fetched = Utils.parse_json (inStr);
				values = Utils.merge_dict (values, fetched);

				save ();		// save
			}
			loader = null;
			printAllValues ();
		}
	}
}
