using System;

namespace ReceivedSMSRegarding.Internal
{
    internal class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str) { }
    }
}
