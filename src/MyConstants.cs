/*
 * Compile-time constants: version and build identifiers, a debug switch, and two integer limits.
 */
using System;

namespace MagicKeypad01
{
    class MyConstants
    {
        public const string Version = "0.273";
        public const string BuildDay = "080215";
        public const string BuildNumber = "01";

        public const bool Debug = true;

        public const int MaxConnector = 12;

        public const int UusbdBufSize = 8;
    }
}
