/// <summary>
/// String constants for item category tags, with role and gear kinds first and vehicle, companion
/// and prop kinds after. As const fields they are compiled into each caller, and string comparison
/// is case-sensitive, so "Wing" and "Mech" match only that capitalization.
/// </summary>
public static class TagString
{

    public const string Role = "role";
    public const string Package = "package";
    public const string Equipment = "equipment";
    public const string Hat = "hat";
    public const string Backpack = "backpack";
    public const string Skin = "skin";
    public const string Pet = "pet";
    public const string Collocation = "collocation";

    public const string Fish= "fish";
    public const string Ship = "ship";
    public const string Rider = "rider";
    public const string Companion = "companion";
    public const string Fragment = "fragment";
    public const string Prop = "prop";
    public const string Wing = "Wing";
    public const string Mech = "Mech";
    public const string RoleSkin = "roleSkin";
}
