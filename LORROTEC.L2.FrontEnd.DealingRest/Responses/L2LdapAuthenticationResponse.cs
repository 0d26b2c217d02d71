/*
 * Holds three values set together: a Kek string, a list of role names and an L2 user name.
 * UserRoles starts as null, not as an empty list. Its getter returns the stored list itself, so
 * adding to that list changes this object.
 */
using System.Collections.Generic;

namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    public class L2LdapAuthenticationResponse
    {
        private string _kek;
        private List<string> _userRoles;
        private string _l2UserName;

        public string Kek
        {
            get { return _kek; }
            set { _kek = value; }
        }

        public List<string> UserRoles
        {
            get { return _userRoles; }
            set { _userRoles = value; }
        }

        public string L2UserName
        {
            get { return _l2UserName; }
            set { _l2UserName = value; }
        }
    }
}
