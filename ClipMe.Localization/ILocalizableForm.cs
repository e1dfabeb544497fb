namespace ClipMe.Localization {
    /// <summary>
    /// A form whose captions are taken from <see cref="Strings"/> in the current language.
    /// </summary>
    public interface ILocalizableForm {
        void ApplyCurrentLocalization();
    }
}
