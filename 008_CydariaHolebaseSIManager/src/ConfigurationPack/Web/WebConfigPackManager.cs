/*
 * Creates configuration packs through the web SDK from a project, another pack or an uploaded
 * file, blocking on each async call. Every route builds an options object, submits it with a new
 * ConfigurationPackCreator and passes the queued task response to HandleTask. HandleTask polls the
 * task status on the calling thread, raising progress events, until it sees a terminal status. It
 * then throws an AggregateException if the task reported errors; otherwise it returns the task's
 * validation errors.
 */
using Cydaria.HoleBASESI.Web.Model;
using Cydaria.HoleBASESI.Web.Model.CPM;
using Cydaria.HoleBASESI.Web.SDK;
using Cydaria.HoleBASESI.Web.SDK.Configuration.ConfigurationPack;
using Cydaria.HoleBASESI.Web.SDK.Transfer.Documents;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Web
{
    public class WebConfigPackManager: ConfigPackManager
    {
        /// <summary>
        /// Create an HBDK from a specified project.
        /// </summary>
        public override HolebaseSI.Model.Common.Validation.ValidationErrors CreateConfigPack(string newConfigPackName, HolebaseSI.Model.Dynamic.DynamicModel project)
        {
            var options = new ConfigurationPackCreateFromProjectOptions
            {
                NewConfigPackName = newConfigPackName,
                ConfigurationPackId = project.Get<Guid>("uui_ConfigPack"), // support replacing an HBDK in an HBP.
                ProjectId = project.Id
            };
            // Overload resolution on the options type picks the private project overload.
            return CreateConfigPack(options, GetCreator());
        }

        /// <summary>
        /// Create an HBDK from a specified HBDK.
        /// </summary>
        public override HolebaseSI.Model.Common.Validation.ValidationErrors CreateConfigPack(string newConfigPackName, Guid sourceConfigPackId, Guid? projectId = null)
        {
            var options = new ConfigurationPackCreateFromConfigPackOptions
            {
                NewConfigPackName = newConfigPackName,
                ConfigurationPackId = sourceConfigPackId,
            };
            return CreateConfigPack(options, GetCreator());
        }

        /// <summary>
        /// Create an HBDK from a hbc file
        /// </summary>
        public override HolebaseSI.Model.Common.Validation.ValidationErrors CreateConfigPack(string newConfigPackName, string hbpFilePath)
        {
            // Each call puts a new GUID in the upload name, giving CPM_{guid}_{newConfigPackName}.
            Task<Guid?> docTask = UploadFileAsync(hbpFilePath, $"CPM_{Guid.NewGuid()}_{newConfigPackName}");
            var options = new ConfigurationPackCreateFromHBPOptions()
            {
                NewConfigPackName = newConfigPackName,
                DocumentId = docTask.Result.Value
            };
            return CreateConfigPack(options, GetCreator());
        }

        private ValidationErrors CreateConfigPack(ConfigurationPackCreateFromProjectOptions options, ConfigurationPackCreator creator)
        {
            var response = creator.CreateFromProjectAsync(options).Result;
            return HandleTask(response);
        }

        private ValidationErrors CreateConfigPack(ConfigurationPackCreateFromConfigPackOptions options, ConfigurationPackCreator creator)
        {
            var response = creator.CreateFromConfigPackAsync(options).Result;
            return HandleTask(response);
        }

        private ValidationErrors CreateConfigPack(ConfigurationPackCreateFromHBPOptions options, ConfigurationPackCreator creator)
        {
            QueuedTaskResponse response = creator.CreateFromHBPAsync(options).Result;
            return HandleTask(response);
        }

        private ValidationErrors HandleTask(QueuedTaskResponse response)
        {
            // The server's recommended interval is overwritten, so polling always waits 15000 ms,
            // 15 seconds, between status checks.
            response.RecommendedPollingInterval = 15000;
            var result = StartGetStatus(response);
            // Each error string becomes its own Exception inside one AggregateException, so in
            // that case no validation errors are returned.
            if (result.Errors.Any())
            {
                List<Exception> exceptions = new List<Exception>();
                foreach (var error in result.Errors)
                {
                    exceptions.Add(new Exception(error));
                }
                throw new AggregateException(exceptions);
            }
            return new HolebaseSI.Model.Common.Validation.ValidationErrors(result.ValidationErrors);
        }

        private async Task<Guid?> UploadFileAsync(string path, string name)
        {
            var uploadResult = (await new DocumentUploader().UploadFileAsync(path, name));
            return uploadResult.RequestResponse.DocumentId;
        }
      
        /// <summary>
        /// Any status other than these three terminal values, including unknown ones, keeps
        /// polling; the comparison is exact and case-sensitive.
        /// </summary>
        bool ContinuePolling(string status)
        {
            return status != "Completed" 
                && status != "CompletedWithErrors" 
                && status != "TimedOut";
        }

        void UpdateProgress(int progress)
        {
            // The same label is reported for every creation route, whatever the source.
            this.OnProgressChanged(new PrcoessEventArgs("Importing hbc", progress));
        }

     
        ValidationStatusResponse StartGetStatus(QueuedTaskResponse response)
        {
            return StartGetStatus(response.TaskId, response.RecommendedPollingInterval);
        }
    

        /// <summary>
        /// The loop ends only when ContinuePolling returns false, so the caller stays blocked until
        /// the task reaches a terminal status.
        /// </summary>
        ValidationStatusResponse StartGetStatus(Guid taskId, int pollingInterval)
        {
            var creator = this.GetCreator();
            var response = creator.GetStatusAsync(taskId).Result;
            int progress = 0;
            bool continueGettingStatus = true;
            while (continueGettingStatus)
            {
                response = creator.GetStatusAsync(taskId).Result;
                // A progress value that does not parse as an integer skips the event without
                // failing, and the status is still checked.
                if (int.TryParse(response.Details["Progress"].ToString(), out progress))
                {
                    UpdateProgress(progress);
                }
                continueGettingStatus = ContinuePolling(response.Details["Status"].ToString());
                if (continueGettingStatus)
                {
                    // Sleeps only when polling continues, so a finished task returns without a
                    // final wait.
                    System.Threading.Thread.Sleep(pollingInterval);
                }
            }
            return response;
        }

        /// <summary>
        /// Returns a new creator on every call, so StartGetStatus polls with a different instance
        /// from the one that submitted the task.
        /// </summary>
        ConfigurationPackCreator GetCreator()
        {
            return new ConfigurationPackCreator();
        }
    }
}
