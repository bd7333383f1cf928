using System;

public class ManagerLocator {

    private static Locator _locator = new Locator();

    public static void RegisterManager<T>(T manager) where T : IManager
    {
        // Only interface types are accepted, so every manager is stored and fetched by its
        // interface.
        if (!typeof (T).IsInterface)
        {
            throw new Exception("Generic parameter should be an interface");
        }

        _locator.Register(manager);
    }

    public static T Get<T>() where T : IManager
    {
        if (!typeof(T).IsInterface)
        {
            throw new Exception("Generic parameter should be an interface");
        }

        // Throws NotImplementedException when nothing was registered under T.
        return _locator.Resolve<T>();
    }

}
