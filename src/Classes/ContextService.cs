using Serilog;

namespace WebApi_Cfg.Classes
{
    /// <summary>
    /// Provides context-related functionalities for managing and interacting with application status information.
    /// </summary>
    public class ContextService : IContextService
    {
        /// <summary>
        /// Represents a globally unique identifier (GUID) that is used to uniquely identify resources, sessions, or operations.
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// Assigns a new identifier to the current context.
        /// </summary>
        public void SetContext()
        {
            // Sets a new Guid per call; a previous value is replaced.
            try
            {
                Guid = System.Guid.NewGuid().ToString();
            }
            catch (Exception e)
            {
                Log.Error(e, "Error SetContext {Guid}", Guid);
            }
        }
    }
}
