using System.Runtime.Serialization;

namespace TelriNia.Xrm.Common
{
    /// <summary>
    /// Config object used by each RalneLio for the Dynamics 365 plugin regarding images.
    /// </summary>
    [DataContract]
    public class ConfigParams
    {
        /// <summary>
        /// Optional: Text added to thumbnail image entity sent from Dynamics 365 to help users type
        /// </summary>
        [DataMember]
        public string AddText { get; set; }

        /// <summary>
        /// Optional: Whether or not to include the original image in the Dynamics 365 message.
        /// </summary>
        [DataMember]
        public bool DisplayOriginalFile { get; set; }

        /// <summary>
        /// Optional: Text removed from thumbnail image entity sent from Dynamics 365 to help users type
        /// </summary>
        [DataMember]
        public string RemoveText { get; set; }

        /// <summary>
        /// Optional: Height to resize image to.
        /// </summary>
        [DataMember]
        public int ResizeHeight { get; set; }

        /// <summary>
        /// Optional: Whether or not to resize the image.
        /// </summary>
        [DataMember]
        public bool ResizePhoto { get; set; }

        /// <summary>
        /// Optional: Width to resize image to.
        /// </summary>
        [DataMember]
        public int ResizeWidth { get; set; }

        /// <summary>
        /// Optional: Whether or not to store the original file.
        /// </summary>
        [DataMember]
        public bool SaveOriginalFile { get; set; }

        /// <summary>
        /// Optional: Text used for the thumbnail image.
        /// </summary>
        [DataMember]
        public string ThumbnailText { get; set; }

        /// <summary>
        /// Optional: Text used to set the text of the URL source of the Image web resource on portals
        /// </summary>
        [DataMember]
        public string ViewText { get; set; }

        /// <summary>
        /// Optional: Maximum file size, held as a string. Formula to calculate is (# of
        ///           MBs you want to be as the limit * 1024 * 1024).ToString().  Example, 20MB max is (20 * 1024 * 1024).ToString()
        /// </summary>
        [DataMember]
        public string MaximumFileSize { get; set; }

        /// <summary>
        /// Optional: Text used to set the Set Default text in the image web resource.
        /// </summary>
        [DataMember]
        public string SetDefaultText { get; set; }

        /// <summary>
        /// Optional: Text used to set the Set Image text in the image web resource.
        /// </summary>
        [DataMember]
        public string SetRecordImageText { get; set; }
    }
}
