/*
 * Holds the target Uri of a GET request, fixed at construction.
 */
using System;

namespace VellaLix.Utils.http
{
    public class HttpGet
    {
        public Uri Uri { get; private set; }

        public HttpGet(Uri uri)
        {
            Uri = uri;
        }
    }
}
