// Stand-in for the store that the product's build hid the program's strings in, which is not part
// of the source. It decodes nothing: it answers only the ids that the program asks for, each with a
// value worked out from what its caller needs. An id of a Messages accessor answers with the
// accessor's own name, which names its entry in the Messages resources.
using System.Collections.Generic;

public static class ResourceStrings
{
    private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
    {
        // Start paths of the main and the activation window
        { 866960548, "About/MainWindow.xaml" },
        { 866960461, "About/ActivationWindow.xaml" },
        // Setting names
        { 866964731, "savedLang" },
        { 866964715, "updateURL" },
        // The cultures that the language menu saves: English, German, French, Spanish
        { 866960687, "en-US" },
        { 866960748, "de-DE" },
        { 866960848, "fr-FR" },
        { 866960814, "es-ES" },
        // Update check: the version file, the version separator, the path separator, a line break
        { 866960514, "version.txt" },
        { 866960538, "." },
        { 866960628, "\\" },
        { 866960636, "\r\n" },
        // Exports: the CSV separator, the two table headers and the suffixes of the three reports
        { 866962929, "," },
        { 866962795, "Document,Page_Number,Page_Height,Page_Width,Color_Scheme,Page_HeightM,Page_WidthM,DPI," },
        { 866962937, "Document,NumberOfPages,DPI,Height,Width," },
        { 866963429, "_InchReport.csv" },
        { 866963395, "_MetricSummary.csv" },
        { 866963002, "_DocumentTable.csv" },
        // The manuals next to the exe: English, German, French, Spanish
        { 866963035, "\\PageCounter_Manual_EN.pdf" },
        { 866962962, "\\PageCounter_Manual_DE.pdf" },
        { 866963042, "\\PageCounter_Manual_FR.pdf" },
        { 866962952, "\\PageCounter_Manual_ES.pdf" },
        // Status line between file number and total; time stamp of the proposed export name
        { 866963441, " / " },
        { 866963449, "yyyy-MM-dd HH:mm:ss" },
        // Messages accessors
        { 866963184, "ResourceText001" },
        { 866963157, "ResourceText003" },
        { 866963141, "ResourceText004" },
        { 866961700, "ResourceText006" },
        { 866961682, "ResourceText007" },
        { 866961782, "ResourceText009" },
        { 866961769, "ResourceText010" },
        { 866961759, "ResourceText011" },
        { 866961841, "ResourceText012" },
        { 866961825, "ResourceText013" },
        { 866961839, "ResourceText014" },
        { 866961819, "ResourceText015" },
        { 866961805, "ResourceText016" },
        { 866961898, "ResourceText018" },
        { 866961880, "ResourceText019" },
        { 866961867, "ResourceText020" },
        { 866961440, "ResourceText021" },
        { 866961427, "ResourceText022" },
        { 866961410, "ResourceText023" },
        { 866961525, "ResourceText024" },
        { 866961506, "ResourceText025" },
        { 866961518, "ResourceText026" },
        { 866961501, "ResourceText027" },
        { 866961482, "ResourceText028" },
        { 866961592, "ResourceText029" },
        { 866961582, "ResourceText030" },
        { 866961546, "ResourceText031" },
        { 866961633, "ResourceText032" },
        { 866961644, "ResourceText033" },
        { 866961625, "ResourceText034" },
        { 866962209, "ResourceText036" },
        { 866962194, "ResourceText037" },
        { 866962178, "ResourceText038" },
        { 866962293, "ResourceText039" },
        { 866962274, "ResourceText040" },
        { 866962259, "ResourceText041" },
        { 866962270, "ResourceText042" },
        { 866962361, "ResourceText043" },
        { 866962319, "ResourceText046" },
        { 866962403, "ResourceText047" },
        { 866962389, "ResourceText048" },
        { 866961979, "ResourceText050" },
        { 866962025, "ResourceText054" },
        { 866962005, "ResourceText055" },
        { 866961988, "ResourceText056" },
        { 866962093, "ResourceText058" },
        { 866962136, "ResourceText062" },
        { 866962124, "ResourceText063" },
        { 866964797, "ResourceText064" },
        { 866964781, "ResourceText065" },
        { 866964737, "ResourceText066" },
        { 866964853, "ResourceText067" },
        { 866964840, "ResourceText068" },
        { 866964827, "ResourceText069" },
        { 866964918, "ResourceText070" },
        { 866964908, "ResourceText071" },
        { 866964890, "ResourceText072" },
        { 866964872, "ResourceText073" },
        { 866964982, "ResourceText074" },
        { 866964964, "ResourceText075" },
        { 866964946, "ResourceText076" },
        { 866964928, "ResourceText077" },
        { 866964538, "ResourceText078" },
        { 866964526, "ResourceText079" },
        { 866964488, "ResourceText080" },
        { 866964590, "ResourceText082" },
        { 866964546, "ResourceText083" },
        { 866964667, "ResourceText084" },
        { 866964625, "ResourceText085" },
        { 866964639, "ResourceText086" },
        { 866964621, "ResourceText087" },
    };

    public static string GetString(int id)
    {
        return strings[id];
    }
}
