/*
 * Declares a settable Guid string property and a parameterless SetContext method.
 */
namespace WebApi_Cfg.Classes;

public interface IContextService
{
    string Guid { get; set; }
   

    void SetContext();
}
