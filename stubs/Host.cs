// Stands in for Progenesis: exports the peaks given as arguments through the plug-in.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ThermoQExactiveInclusionListExport {
	static class Host {
		static void Main(string[] args) {
			var peaks = args.Select(arg => arg.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).Select(v => new Dictionary<string, object>() {
				{ "mz", v[0] }, { "peak", new { MassCharge = new { SignedCharge = (int)v[1] } } }, { "rtmin", TimeSpan.FromMinutes(v[2]) }, { "rtmax", TimeSpan.FromMinutes(v[3]) }
			}).ToList();
			var container = new CompositionContainer(new DirectoryCatalog(AppDomain.CurrentDomain.BaseDirectory));
			foreach (var export in container.GetExportedValues<Action<IEnumerable<IDictionary<string, object>>, Stream>>("Nonlinear.Rothbury.Lcms.InclusionListWriter2"))
				export(peaks, Console.OpenStandardOutput());
		}
	}
}
