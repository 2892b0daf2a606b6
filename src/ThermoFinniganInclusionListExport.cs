/*
 * Widens each inclusion-list line's retention window by a margin, then merges lines with equal m/z
 * text and signed charge whose widened windows overlap; a small form asks for the margin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ThermoFinniganInclusionListExport {
	public class InclusionListLine {
		public double MZ { get; set; }
		public string MzText { get; set; }
		public int SignedCharge { get; set; }
		public double TimeMin { get; set; }
		public double TimeMax { get; set; }
	}

	public static class MergeOverlappingLines {
		public static IEnumerable<InclusionListLine> CreatedMerged(IEnumerable<InclusionListLine> lines, double extraMinutes) {
			var merged = new List<InclusionListLine>();
			foreach (var line in lines.OrderBy(l => l.TimeMin)) {
				// Lines are changed in place, so the caller's objects are altered and the same
				// instances appear in the result.
				line.TimeMin -= extraMinutes;
				line.TimeMax += extraMinutes;
				var last = merged.LastOrDefault(m => m.MzText == line.MzText && m.SignedCharge == line.SignedCharge);
				// With 0.5 minutes extra, windows 10–12 and 12.8–14 widen to 9.5–12.5 and
				// 12.3–14.5, overlap, and merge into 9.5–14.5.
				if (last != null && last.TimeMax >= line.TimeMin)
					last.TimeMax = Math.Max(last.TimeMax, line.TimeMax);
				else
					merged.Add(line);
			}
			return merged;
		}
	}

	public class IncreaseRetentionTimeWindow : Form {
		readonly NumericUpDown minutes = new NumericUpDown() { DecimalPlaces = 2, Dock = DockStyle.Top };

		public IncreaseRetentionTimeWindow() {
			var ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
			Height = 90;
			Text = "Minutes to widen each retention time window by";
			Controls.Add(minutes);
			Controls.Add(ok);
			AcceptButton = ok;
		}

		public TimeSpan ExtraRetentionTime {
			get { return TimeSpan.FromMinutes((double)minutes.Value); }
		}
	}
}
