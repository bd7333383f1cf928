/// <summary>A service that AssistantLocator (and ManagerLocator) stores under its interface.</summary>
public interface IAssistant {
}
