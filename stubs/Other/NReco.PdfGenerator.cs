// Stand-in for NReco.PdfGenerator (an outside library that cannot be had here): PST Converter Wizard names the
// namespace in its using lines but calls nothing in it, so the namespace is all there is.
namespace NReco.PdfGenerator
{
    internal static class NamespaceMarker
    {
    }
}
