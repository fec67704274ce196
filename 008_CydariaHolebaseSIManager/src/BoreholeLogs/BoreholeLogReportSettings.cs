/*
 * Collects the outcome of loading a borehole log report: the log settings built for each location,
 * plus tallies of what went wrong along the way. Each Add method bumps a counter keyed by the
 * failing item and records the location in FailedLocations, so a location appears there once
 * however many problems it had. The settings manager fills the function lists while loading and
 * empties them in its clean-up.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs
{
    public class BoreholeLogReportSettings
    {
        private HashSet<Guid> _failedLocations = new HashSet<Guid>();
        private Dictionary<string, int> _locationTypesNotSetInProfile = new Dictionary<string, int>();
        /// <summary>
        /// Keyed by the missing template document id; the value counts how many times a location
        /// needed that missing document.
        /// </summary>
        private Dictionary<Guid, int> _missingDocumentsForProfile = new Dictionary<Guid, int>();
        private List<BoreholeLogSettings> _logSettings = new List<BoreholeLogSettings>();
        private List<LogMeasurableArea> _functionParameters = new List<LogMeasurableArea>();
        private List<Func<LogMeasurableArea>> _functions = new List<Func<LogMeasurableArea>>();
        private string _templateErrors;

        public HashSet<Guid> FailedLocations
        {
            get => _failedLocations;
        }

        public Dictionary<string, int> LocationTypesNotSetInProfile
        {
            get => _locationTypesNotSetInProfile;
        }

        public Dictionary<Guid, int> MissingDocumentsForProfile
        {
            get => _missingDocumentsForProfile;
        }

        public List<BoreholeLogSettings> LogSettings
        {
            get => _logSettings;
            set => _logSettings = value;
        }

        public List<LogMeasurableArea> FunctionParameters
        {
            get => _functionParameters;
        }

        public List<Func<LogMeasurableArea>> Functions
        {
            get => _functions;
        }

        public string TemplateErrors
        {
            get => _templateErrors;
            set => _templateErrors = value;
        }

        /// <summary>
        /// The first time a document id is seen it stores 1, and each later time adds 1. For
        /// example, two locations needing the same missing document leave a count of 2 and both
        /// location ids in FailedLocations.
        /// </summary>
        public void AddMissingDocument(Guid documentId, Guid locationId)
        {
            if (_missingDocumentsForProfile.ContainsKey(documentId))
            {
                _missingDocumentsForProfile[documentId]++;
            }
            else
            {
                _missingDocumentsForProfile.Add(documentId, 1);
            }
            _failedLocations.Add(locationId);
        }

        public void AddLocationTypesNotSetInProfile(string locationType, Guid locationId)
        {
            if (_locationTypesNotSetInProfile.ContainsKey(locationType))
            {
                _locationTypesNotSetInProfile[locationType]++;
            }
            else
            {
                _locationTypesNotSetInProfile.Add(locationType, 1);
            }
            _failedLocations.Add(locationId);
        }

        /// <summary>
        /// Leaves TemplateErrors, FunctionParameters and Functions untouched, so error text set
        /// before calling Clear survives it.
        /// </summary>
        public void Clear()
        {
            _logSettings.Clear();
            _locationTypesNotSetInProfile.Clear();
            _missingDocumentsForProfile.Clear();
            _failedLocations.Clear();
        }
    }
}
