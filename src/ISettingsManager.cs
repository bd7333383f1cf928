public interface ISettingsManager : IAssistant {
    T Get<T>(string key, T defaultValue);
    void Set<T>(string key, T value);
}
