/*
 * Describes one attribute as five plain values (logical name, display name, numeric type, type
 * name and user display text). Each is exposed through a public property that only reads and
 * writes its backing field, with no checks.
 */
using System;
using System.Runtime.Serialization;

namespace ReceivedSMSRegarding
{
    /// <summary>
    /// DataContract with DataMember on each property means DataContractSerializer writes and reads
    /// these properties, not the private fields, and any member added without DataMember is
    /// skipped.
    /// </summary>
    [DataContract]
    public class AttributeMetadata
    {

        private string logicalName;
        private string displayName;
        private int type;
        private string typeName;
        private string userDisplay;

        public AttributeMetadata()
        {

        }


        [DataMember]
        public string LogicalName
        {
            get { return logicalName; }
            set { logicalName = value; }
        }

        [DataMember]
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        [DataMember]
        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        [DataMember]
        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }

        [DataMember]
        public string UserDisplay
        {
            get { return userDisplay; }
            set { userDisplay = value; }
        }
    }
}
