// Stand-in for the I2 Localization asset: keeps the current language's name and translates nothing.
namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static string CurrentLanguage { get; set; } = "English";
    }
}
