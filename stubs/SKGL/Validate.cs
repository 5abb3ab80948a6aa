// Stand-in for SKGL (Serial Key Generating Library), the licence-key check, which no registry here serves.
// It is a licence check: this stand-in refuses every key. It makes no key and knows no way to make one.
using System;
using System.Text;

namespace SKGL
{
    public class Validate
    {
        public string secretPhase { get; set; }
        public string Key { get; set; }

        // A five-digit code computed from this machine, as the licence window shows it.
        public int MachineCode
        {
            get
            {
                uint hash = 2166136261;
                foreach (byte b in Encoding.UTF8.GetBytes(Environment.MachineName + Environment.ProcessorCount))
                    hash = (hash ^ b) * 16777619;
                return (int)(hash % 90000) + 10000;
            }
        }

        public bool IsValid => false;
        public bool IsOnRightMachine => false;
        public bool IsExpired => true;
    }
}
