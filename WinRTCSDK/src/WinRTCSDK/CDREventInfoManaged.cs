/*
 * Wraps CDR content together with a collection name. The constructor allocates the content object,
 * so a newly constructed instance has non-null content.
 */
using System;

namespace WinRTCSDK
{
    public class CDREventInfoManaged
    {
        public CDREventInfoManaged()
        {
            content = new CDRContentInfoManaged();
        }

        public CDRContentInfoManaged content; 
        public String collection;             
    }
}
