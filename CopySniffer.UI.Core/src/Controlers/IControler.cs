namespace CopySniffer.UI.Core.Controlers
{
    /// <summary>
    /// Marks the controllers that IControlerFactory creates.
    /// </summary>
    public interface IControler
    {
    }
}
