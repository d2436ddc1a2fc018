/*
 * Holds the settings for one account query: a title, a kind, and three optional parameters, each
 * with a label, an enable flag and a list of choices. Labels that are never set keep a shared
 * placeholder text, and the enable flags stay false.
 */
using IBFS_API;
using System.Collections.Generic;

namespace SolraTor
{
    public class AccountQuery
    {
        public string Parameter1 = "無參數";
        public string Parameter2 = "無參數";
        public string Parameter3 = "無參數";

        public bool Parameter1Enable = false;
        public bool Parameter2Enable = false;
        public bool Parameter3Enable = false;

        public List<string> Parameter1List = new List<string>();
        public List<string> Parameter2List = new List<string>();
        public List<string> Parameter3List = new List<string>();

        public AccountQueryKind Kind;

        public string AccountQueryTitle;
    }
}
