using System.Collections.Generic;

/// <summary>
/// Parameters that the opening screen sets for the scene it opens.
/// </summary>
public class NavigationManager : INavigationManager {

    private Dictionary<string, object> parameters = new Dictionary<string, object>();

    public T GetParam<T>(string key) {
        object value;
        return parameters.TryGetValue(key, out value) ? (T)value : default(T);
    }

    public void SetParam(string key, object value) {
        parameters[key] = value;
    }
}
