/*
 * Holds one record of five values, an integer id plus path, transmit address, transmit method and
 * transmit place strings, each exposed through a property whose getter returns its private backing
 * field and whose setter overwrites it.
 */
using Sytavex.Common;

namespace Sytavex.TeleSend.Model
{
    public class M_BeTimesExecute
    {
        /// <summary>
        /// With no constructor, a new instance has _id at zero and every string field null until
        /// its property is set.
        /// </summary>
        private int _id;
        private string _path;
        private string _transmitaddress;
        private string _transmitmethod;
        private string _transmitplace;
        /// <summary>
        /// None of the setters checks its input, so negative ids and null or empty strings are
        /// stored exactly as given.
        /// </summary>
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
            }
        }
        public string TransmitAddress
        {
            get
            {
                return _transmitaddress;
            }
            set
            {
                _transmitaddress = value;
            }
        }
        public string TransmitMethod
        {
            get
            {
                return _transmitmethod;
            }
            set
            {
                _transmitmethod = value;
            }
        }
        public string TransmitPlace
        {
            get
            {
                return _transmitplace;
            }
            set
            {
                _transmitplace = value;
            }
        }
    }
}
