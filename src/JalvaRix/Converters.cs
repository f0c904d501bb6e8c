/*
 * Holds one shared view model that LabelConverter reads field labels from.
 */
namespace JalvaRix {
    public static class Converters {
        public static GamePageViewModel Model;
    }
}
