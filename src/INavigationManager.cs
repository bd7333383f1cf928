public interface INavigationManager : IManager {
    T GetParam<T>(string key);
    void SetParam(string key, object value);
}
