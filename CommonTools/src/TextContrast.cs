/*
 * Merges two string lists: every local entry in order, then each remote entry not already present.
 * For local [a,b,a] and remote [b,c] the result is [a,b,a,c], since duplicates within the local
 * list stay. If merging throws, such as on a null list, the error is logged and the local list is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MyLog.Log4;

namespace CommonTools
{
    public class TextContrast
    {
        private List<string> localText;
        private List<string> remoteText;

        public TextContrast(List<string> localText, List<string> remoteText)
        {
            this.localText = localText;
            this.remoteText = remoteText;
        }

        public List<string> ContrastText()
        {
            try
            {
                List<string> result = new List<string>();
                result.AddRange(localText);
                foreach (var remote in remoteText)
                {
                    if (result.Contains(remote) == false)
                    {
                        result.Add(remote);
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                Log.Error(typeof(TextContrast), e.ToString());
                return localText;
            }

        }
    }
}
