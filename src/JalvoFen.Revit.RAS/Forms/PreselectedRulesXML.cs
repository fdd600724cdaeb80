/*
 * Defines plain public-field holders for a list of named rule-parameter sets and a default rule
 * name, plus a static file name string.
 */
using System.Collections.Generic;

namespace JalvoFen.Revit.RAS.Forms
{
    public class RulesPaerametersSerializationEntity
    {
        public Classes.Area.RuleParameterSet rulesParameters;
        public string name;

        /// <summary>
        /// Creates an empty parameter set, so rulesParameters is not null right after construction.
        /// </summary>
        public RulesPaerametersSerializationEntity(){
            rulesParameters = new Classes.Area.RuleParameterSet();
        }
    }

    public class RulesParametrsSerializationInfo {
     public List<RulesPaerametersSerializationEntity> rules;
     public string defaultRuleName;

        /// <summary>
        /// Starts with an empty rule list; defaultRuleName stays null until it is assigned.
        /// </summary>
        public RulesParametrsSerializationInfo() {
            rules = new List<RulesPaerametersSerializationEntity>();
        }
    }

    static public class PreselectedRulesXML
    {
        public static string xmlFileName = "RuleList.xml";

    }


}
