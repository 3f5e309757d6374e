// Stand-in for the WMI classes of System.Management that the shutdown and restart helpers call
// (WMI throws NotImplementedException under Mono). Invoking a method records its name and
// parameters in ManagementObject.Invocations and shuts nothing down.
using System.Collections.Generic;

namespace System.Management
{
    public class ConnectionOptions
    {
        public bool EnablePrivileges { get; set; }
    }

    public class ManagementScope
    {
        public ConnectionOptions Options { get; } = new ConnectionOptions();
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> m_properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return m_properties[propertyName]; }
            set { m_properties[propertyName] = value; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        /// <summary>
        /// Each method asked for, with its parameters, in order.
        /// </summary>
        public static readonly List<KeyValuePair<string, ManagementBaseObject>> Invocations = new List<KeyValuePair<string, ManagementBaseObject>>();

        public object InvokeMethod(string methodName, ManagementBaseObject inParameters, object options)
        {
            Invocations.Add(new KeyValuePair<string, ManagementBaseObject>(methodName, inParameters));
            return null;
        }
    }

    public class ManagementClass : ManagementObject
    {
        public ManagementClass(string path)
        {
        }

        public ManagementScope Scope { get; } = new ManagementScope();

        public void Get()
        {
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            return new ManagementBaseObject();
        }

        /// <summary>
        /// This machine's one instance of the class.
        /// </summary>
        public ManagementObject[] GetInstances()
        {
            return new[] { new ManagementObject() };
        }
    }
}
