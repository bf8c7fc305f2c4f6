// Stand-in for the encoded string table of the original build, which is not part of this source.
// It decodes nothing: every string it is asked for is empty, and what rests on those strings runs with that.
namespace OfficialWap.Web
{
    public static class ResourceStrings
    {
        public static class Decoder
        {
            public static string GetString(int index)
            {
                return string.Empty;
            }
        }
    }
}
