/*
 * Answers the worklist creation page's selection queries from the configuration store and writes a
 * finished worklist as a JSON file. Each query blocks on an asynchronous store collection, drops
 * blank names, sorts the result and logs the count and values. The elution volume query finds the
 * protocol by script name together with the assay control sets for that script. The chosen set
 * then decides whether the volumes come from the set itself or from the protocol's eluate items.
 * The save step stamps the worklist with the current UTC time, serializes it with shared settings,
 * and returns file info, or null when saving fails.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Immutable;
using WorkListTool.Storages;
using WorkListTool.Models;
using WorkListTool.Models.Protocol;
using WorkListTool.Models.AssayControlSet;
using WorkListTool.ViewModels.Items;
using Newtonsoft.Json;
using System.Xml;
using WorkListTool.Logger;

namespace WorkListTool.Services
{
    public class WorklistCreationPageService : IWorklistCreationPageService
    {
        /// <summary>
        /// The store exposes protocols, assay control sets and labware types as awaitable
        /// collections that every query below reads.
        /// </summary>
        ConfigurationStore _config;
        IStorageInfoService _storageInfo;

        public WorklistCreationPageService(ConfigurationStore config, IStorageInfoService storageInfo)
        {
            _config = config;
            _storageInfo = storageInfo;
        }

        public List<string> AvailableProtocols()
        {
            // GetAwaiter().GetResult() blocks the caller until the store task completes. The names
            // are sorted with the default culture-aware string order, and duplicates are kept.
            var protocolNames = _config.ProtocolsAsync.GetAwaiter().GetResult()
                                             .Where(p => p.Header != null)
                                             .Select(p => p.Header!.ScriptName)
                                             .Where(s => !string.IsNullOrWhiteSpace(s))
                                             .OrderBy(s => s)
                                             .ToList();

            QuickFileLogger.LogInfo($"[{AppConst.DATA_SELECTION}] " +
                                    $"{nameof(AvailableProtocols)} search - count : {protocolNames.Count} # " +
                                    $"Protocols: {string.Join(", ", protocolNames)}.", nameof(AvailableProtocols));

            return protocolNames;
        }

        public List<string> AvailableIcNames(string protocolName)
        {
            // Sets are matched to the protocol by exact, case-sensitive ScriptName. Sets with no
            // internal control, or a blank control name, drop out before sorting.
            var icNames = _config.AssayControlSetsAsync.GetAwaiter().GetResult()
                                             .Where(n => n.ScriptName == protocolName)
                                             .Select(a => a.InternalControl?.Name)
                                             .Where(s => !string.IsNullOrWhiteSpace(s))
                                             .OrderBy(s => s)
                                             .ToList();

            QuickFileLogger.LogInfo($"[{AppConst.DATA_SELECTION}] " +
                                    $"{nameof(AvailableIcNames)} search - count for protocol '{protocolName}': {icNames.Count} # " +
                                    $"IC names: {string.Join(", ", icNames)}.", nameof(AvailableIcNames));

            return icNames;
        }

        public List<string> AvailableSampleLabware()
        {
            // Sample labware comes from types that have a LiquidContainerType, and elution labware
            // comes from types that have a RectangularRackType. A type that has both appears in
            // both lists.
            var labwareNames = _config.LabwareTypesAsync.GetAwaiter().GetResult()
                                       .Where(l => l.LiquidContainerType != null)
                                       .Select(s => s.LiquidContainerType.Identification)
                                       .Where(s => !string.IsNullOrWhiteSpace(s))
                                       .OrderBy(s => s)
                                       .ToList();

            QuickFileLogger.LogInfo($"[{AppConst.DATA_SELECTION}] " +
                                    $"{nameof(AvailableSampleLabware)} search - count: {labwareNames.Count} # " +
                                    $"Sample labware: {string.Join(", ", labwareNames)}.", nameof(AvailableSampleLabware));

            return labwareNames;
        }

        public List<string> AvailableElutionLabware()
        {
            var labwareNames = _config.LabwareTypesAsync.GetAwaiter().GetResult()
                                                        .Where(l => l.RectangularRackType != null)
                                                        .Select(s => s.RectangularRackType.Identification)
                                                        .Where(s => !string.IsNullOrWhiteSpace(s))
                                                        .OrderBy(s => s)
                                                        .ToList();

            QuickFileLogger.LogInfo($"[{AppConst.DATA_SELECTION}] " +
                                    $"{nameof(AvailableElutionLabware)} search - count: {labwareNames.Count} # " +
                                    $"Elution labware: {string.Join(", ", labwareNames)}.", nameof(AvailableElutionLabware));

            return labwareNames;
        }

        public List<string> AvailableElutionVolume(string protocolName, string selectedIcName)
        {
            // The first protocol whose Header.ScriptName matches wins. The null-conditional
            // operator skips protocols without a header rather than throwing.
            var protocol = _config.ProtocolsAsync.GetAwaiter().GetResult().FirstOrDefault(p => p.Header?.ScriptName == protocolName);

            if (protocol == null)
            {
                QuickFileLogger.LogWarning($"[{AppConst.DATA_SELECTION}] {nameof(AvailableElutionVolume)} - " +
                        $"No protocol found with name: {protocolName}.", nameof(AvailableElutionVolume));
                return new List<string>();
            }

            var assayControlSets = _config.AssayControlSetsAsync.GetAwaiter().GetResult().Where(a => a.ScriptName == protocolName).ToList();

            if (assayControlSets.Count == 0)
            {
                QuickFileLogger.LogWarning($"[{AppConst.DATA_SELECTION}] {nameof(AvailableElutionVolume)} - " +
                        $"No assay control sets found for protocol: {protocolName}.", nameof(AvailableElutionVolume));
                return new List<string>();
            }

            IEnumerable<string> volumes = Enumerable.Empty<string>();

            //if there are more icNames in the acs list means there is more then one IC in the protocol and we need to check 'AddIC' in protocol
            if ( protocol.ScriptItemList?.AddIC != null && protocol.ScriptItemList.AddIC.Count > 0)
            {
                var acs = assayControlSets.FirstOrDefault(a => a.InternalControl?.Name == selectedIcName);
                if (acs == null)
                {
                    QuickFileLogger.LogWarning($"[{AppConst.DATA_SELECTION}] {nameof(AvailableElutionVolume)} - " +
                        $"No assay control sets found for protocol: {protocolName} and {selectedIcName}.", nameof(AvailableElutionVolume));
                    return new List<string>();
                }
                // ToList materialises the lazy iterator, so the log below and the final filter
                // read one fixed sequence.
                volumes = GetVolumes(acs, protocol).ToList();
            }
            else
            {
                volumes = GetVolumes(assayControlSets.First(), protocol).ToList();
            }

            QuickFileLogger.LogInfo($"[{AppConst.DATA_SELECTION}] {nameof(AvailableElutionVolume)} - " +
                    $"count {volumes.Count()} for protocol '{protocolName}' # " + 
                    $" IC '{selectedIcName}': {string.Join(", ", volumes)}.", nameof(AvailableElutionVolume));

            // The log above shows raw values and this filter shapes the result. For example,
            // "100", "60", "100", "abc" and " " become "100", "60", "abc" after blanks and
            // duplicates are removed, then "abc" fails TryParse, and the numeric sort gives "60",
            // "100" where string order would put "100" first.
            return volumes
                .Where(s => !string.IsNullOrWhiteSpace(s))
                .Distinct()
                .Where(s => int.TryParse(s, out _))
                .OrderBy(int.Parse)
                .ToList();
        }

        public WorklistFileInfo? SaveWorklistToFile(Worklist worklist, string fileName)
        {
            // The path is built before the try so the catch can include it in the log. An
            // exception thrown by Path.Combine itself is not caught here.
            string path = Path.Combine(_storageInfo.WorklistsDirPath, fileName);

            try
            {
                if (worklist == null)
                    throw new ArgumentNullException(nameof(worklist), "Worklist cannot be null.");

                if (string.IsNullOrWhiteSpace(path))
                    throw new ArgumentException("Path cannot be null or empty.", path);

                // The caller's worklist object is changed in place on every save, and the same
                // timestamp goes into the returned file info.
                worklist.CreationDate = DateTime.UtcNow;
                string json = JsonConvert.SerializeObject(worklist, SerializerSettings);
                QuickFileLogger.LogInfo("Saving worklist to file: " + path, nameof(SaveWorklistToFile));

                // WriteAllText replaces any existing file with the same name.
                File.WriteAllText(path, json);
                return new WorklistFileInfo(fileName, path, worklist.Entries.Count, worklist.CreationDate);
            }
            catch (Exception ex)
            {
                QuickFileLogger.LogError("Saving worklist to file: " + path + " failed. Error message: " + ex.Message, ex, nameof(SaveWorklistToFile));
                return null;
            }
        }

        /// <summary>
        /// Indented output is easier to read. Ignore omits members whose value equals their type
        /// default, such as null strings. The format string writes milliseconds and a literal Z,
        /// and Utc handling converts dates to UTC first, so the Z suffix holds.
        /// </summary>
        private static readonly JsonSerializerSettings SerializerSettings = new()
        {
            Formatting = Newtonsoft.Json.Formatting.Indented,
            DefaultValueHandling = DefaultValueHandling.Ignore,
            DateFormatString = "yyyy-MM-dd'T'HH:mm:ss.fff'Z'",
            DateTimeZoneHandling = DateTimeZoneHandling.Utc,
            Error = (_, args) =>
            {
                // Marking the error handled makes the serializer skip the failing member and
                // continue instead of throwing. The file can then be written without that member
                // while the save still reports success.
                QuickFileLogger.LogError($"Saving worklist failed. Path: {args?.ErrorContext?.Path}. " +
                    $"Error message: {args?.ErrorContext?.Error?.Message}", null, nameof(SerializerSettings));
                if (args?.ErrorContext != null)
                    args.ErrorContext.Handled = true;
            }
        };

        private static IEnumerable<string> GetVolumes(AssayControlSet acs, Protocol protocol)
        {
            // Only the exact string "1" lets the protocol's list override the set. Any other
            // value, including null, falls through to the set's own fixed volume.
            if (acs.CanOverWriteEluateVolume == "1")
            {
                return GetVolumesFromProtocol(protocol);
            }

            if (!string.IsNullOrWhiteSpace(acs.EluateVolume))
            {
                // A single non-blank volume gives a one-item sequence.
                return [acs.EluateVolume];
            }

            // An empty sequence makes AvailableElutionVolume return an empty list.
            return Array.Empty<string>();
        }

        private static IEnumerable<string> GetVolumesFromProtocol(Protocol protocol)
        {
            // As an iterator, this body runs only when the sequence is enumerated, and a missing
            // item list yields nothing.
            if (protocol.EluateItemList?.EluateItem == null)
            {
                yield break;
            }

            bool useMinVol = protocol.EluateItemList.DisplayEluateVolumeOnScreen == "1";

            foreach (var item in protocol.EluateItemList.EluateItem)
            {
                // Which volume field is read depends on the list-level flag. Items whose chosen
                // field is blank are skipped one by one.
                var volume = useMinVol ? item.MinElutionVol : item.EluateVolume;
                if (!string.IsNullOrWhiteSpace(volume))
                {
                    yield return volume;
                }
            }
        }
    }
}
