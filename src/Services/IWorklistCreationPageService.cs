/*
 * Contract for the worklist creation page. It supplies option lists for protocols, IC names per
 * protocol, sample and elution labware, and elution volumes per protocol and IC, and it saves a
 * worklist to a named file.
 */
using System.Collections.Generic;
using WorkListTool.Models;
using WorkListTool.ViewModels.Items;

namespace WorkListTool.Services;

//Service to support Worklist Creation Page --> Implementation in Services folder
public interface IWorklistCreationPageService
{
    List<string> AvailableProtocols();

    List<string> AvailableIcNames(string protocolName);

    List<string> AvailableSampleLabware();

    List<string> AvailableElutionLabware();

    /// <summary>
    /// The protocol name may be null here, unlike in AvailableIcNames.
    /// </summary>
    List<string> AvailableElutionVolume(string? protocolName, string selectedIcName);

    WorklistFileInfo SaveWorklistToFile(Worklist worklist, string fileName);
}
