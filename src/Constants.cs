/*
 * Holds program-wide constants: version and build tags, a debug switch, and size limits for device
 * and sequence tables.
 */
using System;

namespace MagicKeypad01
{
	class Constants
	{
		public const string Version = "0.295b";
		public const string BuildDay = "100325";
		public const string BuildNumber = "01";

		public const bool Debug = true;

		// Usbio device
		public const int MaxConnector = 12;

		// Uusbd device
		public const int UusbdBufSize = 8;

		// SequenceSet
		public const int KeyLimit = 320;
		public const int SequencePerKey = 4;
	}
}
