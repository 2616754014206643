using System;
using System.Collections.Generic;
using UnityEngine;

public class JsonStore {
	public string persistPath;		// persist path
	public string resourcePath;		// resource path
	
	public string name = "NOT_ASSIGNED";

	private O2802 loader;

	public Dictionary<string, object> values;

	public JsonStore() {
		values = new Dictionary<string, object>();
	}

	public void setDouble(string key, double value) {
		values[key] = value;
	}
	
	public double getDouble(string key) {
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
		
		O2712.O2726 (values, persistPath);
	}

	public void load(string path) {
		if ( Application.isWebPlayer ) {
			return;
		}
		
		if (!O2712.O2729 (path)) {
			save ();

			return;
		}
		
		values = O2712.O2740 (values, path);
	}

	public void fetch(string url) {
		resourcePath = url;
		loader = new O2802 ();

		loader.O2806 (url);
	}
	
	public void refetch() {
		if ( resourcePath != null ) {
			fetch (resourcePath);
		}
	}

	public void init(string storeName, string fileName, string url) {
		name = storeName;
		persistPath = O2712.O2731 (fileName);
		
		resourcePath = url;
		setAllDefaultValues ();
		load (persistPath);		// load existing
		if ( url != null ) {
			fetch (url);
		}
	}
	
	public void checkFetch() {
		if ( loader != null && loader.O2808 () ) {
			if (!loader.O2809()) {
				string inStr = loader.O2811 ();
				Dictionary<string, object> fetched = O2712.O2736 (inStr);
				values = O2712.O2733 (values, fetched);

				save ();		// save
			}
			loader = null;
			printAllValues ();
		}
	}
}
