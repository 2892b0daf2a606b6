/*
 * Writes peaks as a tab-separated Q Exactive inclusion list. The two-argument Export is the
 * exported entry point: it asks the user for extra retention time in a dialog, then calls the
 * overload. The overload turns each peak dictionary into an InclusionListLine, merges overlapping
 * lines using that extra time, and writes a header followed by one row per merged line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel.Composition;
using System.IO;
using ThermoFinniganInclusionListExport;
using System.Windows.Forms;
using System.Globalization;
using MsmsImportExport;

namespace ThermoQExactiveInclusionListExport {
	public static class ThermoQExactiveInclusionListWriter {
		[Export("Nonlinear.Rothbury.Lcms.InclusionListWriter2")]
		[ExportMetadata("Name", "Thermo Q Exactive inclusion list")]
		[ExportMetadata("FileFilter", "Thermo Q Exactive inclusion list files (*.txt)|*.txt")]
		public static void Export(IEnumerable<IDictionary<string, object>> peaks, Stream stream) {
			using (var extraTimeDialog = new IncreaseRetentionTimeWindow()) {
				extraTimeDialog.ShowDialog();
				Export(peaks, stream, extraTimeDialog.ExtraRetentionTime);
			}
		}

		public static void Export(IEnumerable<IDictionary<string, object>> peaks, Stream stream, TimeSpan extraTime) {
			// The writer is flushed but not disposed, so the caller's stream stays open after
			// export.
			var sw = new StreamWriter(stream, Encoding.UTF8) { AutoFlush = false };
			try {
				double extraMinutes = extraTime.TotalMinutes;
				sw.WriteLine("Mass [m/z]\tCS [z]\tPolarity\t" +
					"Start [min]\tEnd [min]");
				foreach (InclusionListLine line in MergeOverlappingLines.CreatedMerged(peaks.Select(CreateLine), extraMinutes)) {
					int charge = Math.Abs(line.SignedCharge);
					// Only a charge above zero maps to Positive, so a charge of zero is written as
					// Negative.
					string polarity = line.SignedCharge > 0 ? "Positive" : "Negative";
					// Plain F under the invariant culture gives two decimals, so 12.3456 min is
					// written as 12.35.
					sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\t{3:F}\t{4:F}",
						line.MzText, charge, polarity, line.TimeMin, line.TimeMax));
				}
			}
			finally {
				sw.Flush();
			}
		}

		static InclusionListLine CreateLine(IDictionary<string, object> peak) {
			var timeMax = peak.ChooseMaximumRetentionTime().TotalMinutes;
			var timeMin = peak.ChooseMinimumRetentionTime().TotalMinutes;
			double mass = peak.Get<double>("mz");
			// The sign of this charge is what later selects the polarity column.
			int signedCharge = peak.Get<object>("peak").GetProperty<object>("MassCharge").GetProperty<int>("SignedCharge");
			// The mass text is fixed to five decimals with a dot, so 445.12 becomes 445.12000.
			string massToWrite = string.Format(CultureInfo.InvariantCulture, "{0:F5}", mass);
			return new InclusionListLine() { MZ = mass, TimeMax = timeMax, TimeMin = timeMin, MzText = massToWrite, SignedCharge = signedCharge };
		}
	}
}
