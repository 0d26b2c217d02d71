/*
 * Holds a button's label, type and URL as three plain strings. Nothing is checked or derived, so
 * each can be null or empty.
 */
using System;


namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    public class ButtonDetail
    {
        private string _label;
        private string _type;
        private string _url;

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
    }
}
