/*
 * Describes one media attachment as three independent strings: a location, a content type and an
 * image payload. It is kept in the IncomingSMSData MediaInfo list, only stores values and enforces
 * no link between them.
 */
namespace ReceivedSMSRegarding
{
    public class MediaInfo
    {
        #region Private Variables
        private string _url;
        private string _contentType;
        private string _base64Image;
        #endregion

        #region Public Properties
        public string Url
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
            }
        }

        public string ContentType
        {
            get
            {
                return _contentType;
            }
            set
            {
                _contentType = value;
            }
        }

        public string Base64Image
        {
            get
            {
                return _base64Image;
            }
            // Accepts any string as it is; nothing here encodes, decodes or checks it.
            set
            {
                _base64Image = value;
            }
        }
        #endregion
    }
}
