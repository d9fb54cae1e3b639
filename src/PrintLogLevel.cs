using System;

/// <summary>
/// Log levels as bit flags for Log.SetPrintLogTypes; combine them with |.
/// </summary>
[Flags]
public enum PrintLogLevel
{
	Debug = 1,
	Warining = 2,
	Error = 4,
}
