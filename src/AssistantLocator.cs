using System;

public class AssistantLocator {

    private static Locator _locator = new Locator();

    public static void RegisterAssistant<T>(T manager) where T : IAssistant
    {
        // Only interface types are accepted, so every assistant is stored and fetched by its
        // interface.
        if (!typeof (T).IsInterface)
        {
            throw new Exception("Generic parameter should be an interface");
        }

        _locator.Register(manager);
    }

    public static T Get<T>() where T : IAssistant
    {
        if (!typeof(T).IsInterface)
        {
            throw new Exception("Generic parameter should be an interface");
        }

        // Throws NotImplementedException when nothing was registered under T.
        return _locator.Resolve<T>();
    }

}
