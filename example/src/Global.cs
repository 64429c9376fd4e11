/*
 * Application class for the example site; all of its behaviour comes from AlveZaHttpApplication.
 */
using AlveZa.SoftwareFactory.WebForms;

namespace AlveZa.Example
{
    public class Global : AlveZaHttpApplication
    {
    }
}
