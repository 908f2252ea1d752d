/*
 * Pairs a MIME type string with the matching RestSharp DataFormat. The constructor is private, so
 * JSON and XML are the only instances, and ToString returns the MIME string for use as a header
 * value.
 */
using RestSharp;
using System;

namespace BelviRo.Fssp
{

    public sealed class ContentType
    {
        private readonly String name;
        private readonly DataFormat format;

        public string Name => name;
        public DataFormat Format => format;

        private ContentType(string name, DataFormat format)
        {
            this.name = name;
            this.format = format;
        }

        public override string ToString()
        {
            return name;
        }

        public static readonly ContentType JSON = new ContentType("application/json", DataFormat.Json);
        public static readonly ContentType XML = new ContentType("application/xml", DataFormat.Xml);
    }
}
