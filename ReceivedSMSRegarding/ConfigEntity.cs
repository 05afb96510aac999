/*
 * Groups the settings for one entity: its names, a search order, an icon URL, several single
 * AttributeMetadata slots and two AttributeMetadata lists. Every property is a bare getter and
 * setter over its field, so nothing is validated, copied or defaulted beyond what the language
 * gives.
 */
using System.Collections.Generic;

namespace ReceivedSMSRegarding
{
    public class ConfigEntity
    {

        private string entityName;
        private string entityDisplay;
        /// <summary>
        /// Defaults to 0 when never set; the class itself never compares or sorts by it.
        /// </summary>
        private int searchOrder;
        /// <summary>
        /// Each AttributeMetadata slot stores the reference it is given, so one instance assigned
        /// to several slots, or changed later by the caller, shows up in all of them.
        /// </summary>
        private AttributeMetadata mapName;
        private AttributeMetadata mapDetail;
        private AttributeMetadata subject;
        private AttributeMetadata regarding;
        private AttributeMetadata description;
        /// <summary>
        /// Both lists start as null because the constructor creates nothing, so callers must assign
        /// a list before adding to Fields or Attributes, and the setter keeps the caller's own list
        /// rather than a copy.
        /// </summary>
        private List<AttributeMetadata> fields;
        private List<AttributeMetadata> attributes;
        private AttributeMetadata popRelated;
        private string iconUrl;

        public ConfigEntity() { }

        public string EntityName
        {
            get { return entityName; }
            set { entityName = value; }
        }

        public string EntityDisplay
        {
            get { return entityDisplay; }
            set { entityDisplay = value; }
        }

        public int SearchOrder
        {
            get { return searchOrder; }
            set { searchOrder = value; }
        }

        public AttributeMetadata MapName
        {
            get { return mapName; }
            set { mapName = value; }
        }

        public AttributeMetadata MapDetail
        {
            get { return mapDetail; }
            set { mapDetail = value; }
        }

        public AttributeMetadata Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public AttributeMetadata Regarding
        {
            get { return regarding; }
            set { regarding = value; }
        }

        public AttributeMetadata Description
        {
            get { return description; }
            set { description = value; }
        }

        public List<AttributeMetadata> Fields
        {
            get { return fields; }
            set { fields = value; }
        }

        public List<AttributeMetadata> Attributes
        {
            get { return attributes; }
            set { attributes = value; }
        }

        public AttributeMetadata PopRelated
        {
            get { return popRelated; }
            set { popRelated = value; }
        }

        public string IconUrl
        {
            get { return iconUrl; }
            set { iconUrl = value; }
        }
    }
}
