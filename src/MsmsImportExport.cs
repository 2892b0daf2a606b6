/*
 * Extension helpers read typed values from a peak held as a string-keyed dictionary, including its
 * "rtmin" and "rtmax" retention times, or from any object's property by reflection.
 */
using System;
using System.Collections.Generic;

namespace MsmsImportExport {
	public static class PeakExtensions {
		public static T Get<T>(this IDictionary<string, object> peak, string key) {
			return (T)peak[key];
		}

		public static T GetProperty<T>(this object item, string name) {
			return (T)item.GetType().GetProperty(name).GetValue(item);
		}

		public static TimeSpan ChooseMinimumRetentionTime(this IDictionary<string, object> peak) {
			return peak.Get<TimeSpan>("rtmin");
		}

		public static TimeSpan ChooseMaximumRetentionTime(this IDictionary<string, object> peak) {
			return peak.Get<TimeSpan>("rtmax");
		}
	}
}
