using System.Windows.Input;
using Newtonsoft.Json;
using WinUIHost;
using WorkListTool.Models;
using WorkListTool.Services;
using WorkListTool.ViewModels;
using WorkListTool.ViewModels.Items;

// The app runs on MAUI's static state (Application.Current, Shell.Current, preferences): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WorkListTool.Tests;

/// <summary>Starts the app as stubs/WinUIHost's Main does, in an app data folder of the test run's own.</summary>
static class TestApp
{
    public static readonly string DataHome = Directory.CreateTempSubdirectory("worklisttool-home").FullName;

    public static string AppData => Path.Combine(DataHome, "WorkListTool");

    public static string LogFile => Path.Combine(AppData, $"mitavik_log_{DateTime.Now:dd_MM_yy}.txt");

    /// <summary>Log files the app finds at its first start: one older than 7 days, one newer.</summary>
    public static readonly string OldLog = Path.Combine(AppData, "mitavik_log_01_01_26.txt");
    public static readonly string RecentLog = Path.Combine(AppData, "mitavik_log_02_01_26.txt");

    static TestApp()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
        Directory.CreateDirectory(AppData);
        File.WriteAllText(OldLog, "");
        File.SetCreationTime(OldLog, DateTime.Now.AddDays(-8));
        File.WriteAllText(RecentLog, "");
        File.SetCreationTime(RecentLog, DateTime.Now.AddDays(-6));
    }

    /// <summary>Starts the app with the four folders stored as a user's earlier Save left them.</summary>
    public static Shell Start(Lab lab = null)
    {
        WindowsHost.Start();
        _ = new StorageInfoService
        {
            ProtocolsDirPath = lab?.Protocols ?? "",
            AcsDirPath = lab?.Acs ?? "",
            LabwareDirPath = lab?.Labware ?? "",
            WorklistsDirPath = lab?.Worklists ?? ""
        };
        return WindowsHost.Start();
    }

    /// <summary>Starts the app on the lab's folders and waits until the worklists page has loaded its list.</summary>
    public static async Task<(Shell, WorklistsViewModel)> OpenWorklists(Lab lab)
    {
        var shell = Start(lab);
        var worklists = shell.ViewModel<WorklistsViewModel>();
        await Until(() => worklists.WorklistInfo != null);
        return (shell, worklists);
    }

    public static T ViewModel<T>(this Shell shell) => (T)shell.CurrentPage.BindingContext;

    /// <summary>Waits for what a command started without awaiting it (navigation, loading, popups).</summary>
    public static async Task Until(Func<bool> condition)
    {
        for (var waited = 0; !condition(); waited += 20)
        {
            Assert.True(waited < 10000, "timed out");
            await Task.Delay(20);
        }
    }

    /// <summary>Waits for the popup a command opened and gives it, open on top of the shell.</summary>
    public static async Task<Page> Popup(this Shell shell)
    {
        await Until(() => shell.Navigation.ModalStack.Count == 1);
        return shell.Navigation.ModalStack[0];
    }

    public static IEnumerable<T> Find<T>(this Element root) => root.GetVisualTreeDescendants().OfType<T>();

    /// <summary>Whether the element and every element around it are visible.</summary>
    public static bool IsShown(this Element element) =>
        element is not VisualElement { IsVisible: false } && (element.Parent == null || element.Parent.IsShown());

    /// <summary>Presses the shown button with this text, or this command, as a click does.</summary>
    public static void Press(this Element root, string text) =>
        Press(root.Find<Button>().Single(b => b.Text == text && b.IsShown()));

    public static void Press(this Element root, ICommand command) => Press(root.Find<Button>().Single(b => b.Command == command));

    public static void Press(Button button)
    {
        Assert.True(button.IsEnabled, $"{button.Text} is disabled");
        button.Command.Execute(button.CommandParameter);
    }

    /// <summary>The list's row for item, as the list's handler makes it from the row template.</summary>
    public static View Row(this ItemsView list, object item)
    {
        var row = (View)list.ItemTemplate.CreateContent();
        row.Parent = list;
        row.BindingContext = item;
        return row;
    }

    public static IServiceProvider Services => Application.Current!.Handler!.MauiContext!.Services;
}

/// <summary>A lab's four folders with protocol, assay control set and labware XML and worklist JSON files.</summary>
sealed class Lab
{
    public readonly string Root = Directory.CreateTempSubdirectory("lab").FullName;
    public string Protocols => Path.Combine(Root, "protocols");
    public string Acs => Path.Combine(Root, "acs");
    public string Labware => Path.Combine(Root, "labware");
    public string Worklists => Path.Combine(Root, "worklists");

    public Lab(int worklists = 2)
    {
        Write(Protocols, "ProtoA.xml", """
            <BioScript><Header><ScriptName>ProtoA</ScriptName></Header>
              <EluateItemList><DisplayEluateVolumeOnScreen>0</DisplayEluateVolumeOnScreen>
                <EluateItem><EluateVolume>100</EluateVolume><MinElutionVol>80</MinElutionVol></EluateItem>
                <EluateItem><EluateVolume>abc</EluateVolume></EluateItem>
                <EluateItem><EluateVolume>50</EluateVolume><MinElutionVol>30</MinElutionVol></EluateItem>
                <EluateItem><EluateVolume>100</EluateVolume></EluateItem>
              </EluateItemList>
              <ScriptItemList><AddIC><Number>3</Number></AddIC></ScriptItemList></BioScript>
            """);
        Write(Protocols, "ProtoB.xml", """
            <BioScript><Header><ScriptName>ProtoB</ScriptName></Header>
              <EluateItemList><DisplayEluateVolumeOnScreen>1</DisplayEluateVolumeOnScreen>
                <EluateItem><EluateVolume>200</EluateVolume><MinElutionVol>70</MinElutionVol></EluateItem>
                <EluateItem><EluateVolume>90</EluateVolume><MinElutionVol>60</MinElutionVol></EluateItem>
              </EluateItemList></BioScript>
            """);
        Write(Protocols, "ProtoC.xml", "<BioScript><Header><ScriptName>ProtoC</ScriptName></Header></BioScript>");
        Write(Protocols, "broken.xml", "<BioScript><Header>");
        Write(Acs, "IC1.xml", AcsXml("ProtoA", "IC1", overwrite: "1", volume: ""));
        Write(Acs, "IC2.xml", AcsXml("ProtoA", "IC2", overwrite: "0", volume: "60"));
        Write(Acs, "ICB.xml", AcsXml("ProtoB", "ICB", overwrite: "1", volume: ""));
        Write(Labware, "Tube.xml", "<LabwareType><LiquidContainerType><Identification>Tube5ml</Identification></LiquidContainerType></LabwareType>");
        Write(Labware, "Cup.xml", "<LabwareType><LiquidContainerType><Identification>Cup2ml</Identification></LiquidContainerType></LabwareType>");
        Write(Labware, "Rack.xml", "<LabwareType><RectangularRackType><Identification>Rack96</Identification></RectangularRackType></LabwareType>");
        Directory.CreateDirectory(Worklists);
        for (var i = 1; i <= worklists; i++)
            AddWorklist($"Worklist_{i:00}.json", entries: i % 5 + 1, new DateTime(2026, 1, 1).AddDays(i));
    }

    static string AcsXml(string protocol, string ic, string overwrite, string volume) =>
        $"<AssayControlSet><ScriptName>{protocol}</ScriptName><CanOverWriteEluateVolume>{overwrite}</CanOverWriteEluateVolume>" +
        $"<EluateVolume>{volume}</EluateVolume><InternalControl><Name>{ic}</Name></InternalControl></AssayControlSet>";

    static void Write(string folder, string name, string text)
    {
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, name), text);
    }

    public void AddWorklist(string name, int entries, DateTime created) =>
        Write(Worklists, name, JsonConvert.SerializeObject(new Worklist
        {
            CreationDate = created,
            Entries = Enumerable.Range(1, entries)
                .Select(n => new WorklistEntry { SampleID = $"S{n}", Protocol = "ProtoA", Status = "AVAILABLE" }).ToList()
        }));
}
