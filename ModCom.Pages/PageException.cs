/*
 * Error that GetPage throws for a non-numeric or unknown page number.
 */
namespace ModCom.Pages
{
    public class PageException : Exception
    {
        public PageException(string message) : base(message) { }
    }
}
