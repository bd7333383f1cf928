/// <summary>
/// The managers are assistants too: one locator serves both names.
/// </summary>
public class ManagerLocator : AssistantLocator {
}
