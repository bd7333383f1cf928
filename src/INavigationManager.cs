public interface INavigationManager : IAssistant {
    T GetParam<T>(string key);
    void SetParam(string key, object value);
}
