/// <summary>A service that ManagerLocator stores under its interface.</summary>
public interface IManager {
}
