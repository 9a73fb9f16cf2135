// Stand-in for the Aspose.Email namespaces (a paid library that cannot be had here) that PST Converter Wizard names
// in its using lines but takes nothing from: Aspose.Email.Outlook, Aspose.Email.Exchange and Aspose.Email.Clients.
namespace Aspose.Email.Outlook
{
    internal static class NamespaceMarker
    {
    }
}

namespace Aspose.Email.Exchange
{
    internal static class NamespaceMarker
    {
    }
}

namespace Aspose.Email.Clients
{
    internal static class NamespaceMarker
    {
    }
}
