using System.ServiceProcess;

namespace DBBackupServiceTest
{
    /// <summary>
    /// Entry point that hands DBBService to the service control manager; it only works when the
    /// process is started as a Windows service.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
          
              ServiceBase[] ServicesToRun;
              ServicesToRun = new ServiceBase[] 
              { 
                  new DBBService() 
              };
              ServiceBase.Run(ServicesToRun);
           
        }
    }
}
