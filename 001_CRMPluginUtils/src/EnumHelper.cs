/*
 * Maps call state and call type names to their enums by exact, case-sensitive match. Any other
 * text, including null, falls back to NotAnswered or Outbound.
 */
namespace CRMPluginUtils
{
    public class EnumHelper
    {
        public static CallStates GetCallState(string str)
        {
            switch (str)
            {
                case "Answered": return CallStates.Answered;
                default: return CallStates.NotAnswered;
            }
        }

        public static CallTypes GetCallType(string str)
        {
            switch (str)
            {
                case "Inbound": return CallTypes.Inbound;
                default: return CallTypes.Outbound;
            }
        }

    }
}
