bin/Host.exe: bin/ThermoQExactiveInclusionListExport.dll stubs/Host.cs
	mcs -out:$@ -r:System.ComponentModel.Composition stubs/Host.cs

bin/ThermoQExactiveInclusionListExport.dll: src/*.cs
	mkdir -p bin
	mcs -t:library -out:$@ -r:System.ComponentModel.Composition -r:System.Windows.Forms src/*.cs

test: bin/Host.exe
	xvfb-run -a tests/run
