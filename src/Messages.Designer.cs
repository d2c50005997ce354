using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

/// <summary>
///   A strongly-typed resource class, for looking up localized strings, etc.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed class Messages
{

    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Messages()
    {
    }

    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    public static global::System.Resources.ResourceManager GetResourceManager()
    {
        if ((object.ReferenceEquals(resourceMan, null)))
        {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EldeRex.Core.ResourceP", typeof(Messages).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }

    /// <summary>
    ///   Gets the culture used for all resource lookups of this class.
    /// </summary>
    public static global::System.Globalization.CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }

    /// <summary>
    ///   Overrides the current thread's CurrentUICulture property for all
    ///   resource lookups using this strongly typed resource class.
    /// </summary>
    public static void SetResourceCulture(global::System.Globalization.CultureInfo value)
    {
        resourceCulture = value;
    }

    public static string ResourceText001()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866963184), resourceCulture);
    }

    public static string ResourceText002()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866963198), resourceCulture);
    }

    public static string ResourceText003()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866963157), resourceCulture);
    }

    public static string ResourceText004()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866963141), resourceCulture);
    }

    public static string ResourceText005()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961716), resourceCulture);
    }

    public static string ResourceText006()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961700), resourceCulture);
    }

    public static string ResourceText007()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961682), resourceCulture);
    }

    public static string ResourceText008()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961669), resourceCulture);
    }

    public static string ResourceText009()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961782), resourceCulture);
    }

    public static string ResourceText010()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961769), resourceCulture);
    }

    public static string ResourceText011()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961759), resourceCulture);
    }

    public static string ResourceText012()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961841), resourceCulture);
    }

    public static string ResourceText013()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961825), resourceCulture);
    }

    public static string ResourceText014()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961839), resourceCulture);
    }

    public static string ResourceText015()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961819), resourceCulture);
    }

    public static string ResourceText016()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961805), resourceCulture);
    }

    public static string ResourceText017()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961914), resourceCulture);
    }

    public static string ResourceText018()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961898), resourceCulture);
    }

    public static string ResourceText019()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961880), resourceCulture);
    }

    public static string ResourceText020()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961867), resourceCulture);
    }

    public static string ResourceText021()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961440), resourceCulture);
    }

    public static string ResourceText022()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961427), resourceCulture);
    }

    public static string ResourceText023()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961410), resourceCulture);
    }

    public static string ResourceText024()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961525), resourceCulture);
    }

    public static string ResourceText025()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961506), resourceCulture);
    }

    public static string ResourceText026()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961518), resourceCulture);
    }

    public static string ResourceText027()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961501), resourceCulture);
    }

    public static string ResourceText028()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961482), resourceCulture);
    }

    public static string ResourceText029()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961592), resourceCulture);
    }

    public static string ResourceText030()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961582), resourceCulture);
    }

    public static string ResourceText031()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961546), resourceCulture);
    }

    public static string ResourceText032()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961633), resourceCulture);
    }

    public static string ResourceText033()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961644), resourceCulture);
    }

    public static string ResourceText034()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961625), resourceCulture);
    }

    public static string ResourceText035()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961604), resourceCulture);
    }

    public static string ResourceText036()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962209), resourceCulture);
    }

    public static string ResourceText037()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962194), resourceCulture);
    }

    public static string ResourceText038()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962178), resourceCulture);
    }

    public static string ResourceText039()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962293), resourceCulture);
    }

    public static string ResourceText040()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962274), resourceCulture);
    }

    public static string ResourceText041()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962259), resourceCulture);
    }

    public static string ResourceText042()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962270), resourceCulture);
    }

    public static string ResourceText043()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962361), resourceCulture);
    }

    public static string ResourceText044()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962348), resourceCulture);
    }

    public static string ResourceText045()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962306), resourceCulture);
    }

    public static string ResourceText046()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962319), resourceCulture);
    }

    public static string ResourceText047()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962403), resourceCulture);
    }

    public static string ResourceText048()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962389), resourceCulture);
    }

    public static string ResourceText049()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962374), resourceCulture);
    }

    public static string ResourceText050()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961979), resourceCulture);
    }

    public static string ResourceText051()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961962), resourceCulture);
    }

    public static string ResourceText052()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961948), resourceCulture);
    }

    public static string ResourceText053()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962033), resourceCulture);
    }

    public static string ResourceText054()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962025), resourceCulture);
    }

    public static string ResourceText055()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962005), resourceCulture);
    }

    public static string ResourceText056()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866961988), resourceCulture);
    }

    public static string ResourceText057()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962102), resourceCulture);
    }

    public static string ResourceText058()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962093), resourceCulture);
    }

    public static string ResourceText059()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962074), resourceCulture);
    }

    public static string ResourceText060()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962059), resourceCulture);
    }

    public static string ResourceText061()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962147), resourceCulture);
    }

    public static string ResourceText062()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962136), resourceCulture);
    }

    public static string ResourceText063()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866962124), resourceCulture);
    }

    public static string ResourceText064()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964797), resourceCulture);
    }

    public static string ResourceText065()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964781), resourceCulture);
    }

    public static string ResourceText066()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964737), resourceCulture);
    }

    public static string ResourceText067()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964853), resourceCulture);
    }

    public static string ResourceText068()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964840), resourceCulture);
    }

    public static string ResourceText069()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964827), resourceCulture);
    }

    public static string ResourceText070()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964918), resourceCulture);
    }

    public static string ResourceText071()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964908), resourceCulture);
    }

    public static string ResourceText072()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964890), resourceCulture);
    }

    public static string ResourceText073()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964872), resourceCulture);
    }

    public static string ResourceText074()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964982), resourceCulture);
    }

    public static string ResourceText075()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964964), resourceCulture);
    }

    public static string ResourceText076()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964946), resourceCulture);
    }

    public static string ResourceText077()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964928), resourceCulture);
    }

    public static string ResourceText078()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964538), resourceCulture);
    }

    public static string ResourceText079()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964526), resourceCulture);
    }

    public static string ResourceText080()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964488), resourceCulture);
    }

    public static string ResourceText081()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964576), resourceCulture);
    }

    public static string ResourceText082()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964590), resourceCulture);
    }

    public static string ResourceText083()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964546), resourceCulture);
    }

    public static string ResourceText084()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964667), resourceCulture);
    }

    public static string ResourceText085()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964625), resourceCulture);
    }

    public static string ResourceText086()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964639), resourceCulture);
    }

    public static string ResourceText087()
    {
        return GetResourceManager().GetString(ResourceStrings.GetString(866964621), resourceCulture);
    }
}
