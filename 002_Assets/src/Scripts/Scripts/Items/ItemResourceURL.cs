/*
 * Holds an id, a count and a url string, all set by the constructor.
 */
namespace lanrivio
{
    public class ItemResourceURL
    {
        public int id;
        public string url;
        public int count = 1;

        public ItemResourceURL(int _id, int _count, string _url)
        {
            id = _id;
            count = _count;
            url = _url;
        }
    }
}
