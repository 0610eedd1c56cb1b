/*
 * Runs a one-shot self-update while the window is being built, then shuts the application down.
 * ifCarryOutUpdate reads and rewrites config.txt beside the executable. It compares a version
 * number fetched online with the local one and tests connectivity, and when all checks pass it
 * marks an install as pending. The constructor then closes two named processes, scrapes repository
 * HTML pages for file and folder links, downloads every file into a Temp folder under the base
 * directory, and copies Temp over that base. installUpdates stores the new version in config.txt,
 * clears the pending flag and deletes Temp. config.txt is read by position: a True/False gate, the
 * local version, "False" while an install is pending, and the online version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using System.Globalization;

namespace UpdateAgent
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Directory of the running executable; config.txt is read and written here.
        /// </summary>
        private string path = null;
        private string debugDownloadPath = null;
        private string releaseDownloadPath = null;
        /// <summary>
        /// Executable directory with its last 12 characters cut off by getOriginalDirectory; Temp,
        /// the install target and the checked subfolder are all built from it.
        /// </summary>
        private string originalDirectory = null;
        /// <summary>
        /// Root-level file and folder names scraped from the repository page by listFiles in the
        /// constructor.
        /// </summary>
        private List<string> fileList = null;
        private List<string> folderList = null;
        /// <summary>
        /// Versions captured in ifCarryOutUpdate before config.txt is overwritten, so
        /// revertConfigDueToException can restore them; they stay 1 if the read or download never
        /// reached the assignment.
        /// </summary>
        private double oldVersionLocalForReverting = 1;
        private double oldVersionOnlineForReverting = 1;

        public MainWindow()
        {
            InitializeComponent();
            // Must run before any Temp path is built, since every later path is concatenated onto
            // originalDirectory.
            originalDirectory = getOriginalDirectory();
            path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            try
            {
                

                // When true, ifCarryOutUpdate has already written the pending flag "False" to
                // config.txt; the else branch only finishes an install left pending by an earlier
                // run.
                if (ifCarryOutUpdate() == true)
                {
                    //do update 1st time
                    //
                    //carry out 1st time Update

                    //close other programs
                    closeCurrentProgram();
                    //create Temp Folder
                    Directory.CreateDirectory(originalDirectory + "\\Temp");
              

                    // Temp was just created, so this branch normally runs: explorer windows
                    // showing it are closed and its contents are cleared, leaving an empty Temp
                    // even after an interrupted earlier run.
                    if (Directory.Exists(originalDirectory + "\\Temp"))
                    {
                        closeDirectory("Temp");
                        deleteLocalDirectory("Temp");
                    }
                    //list files and directories
                    fileList=listFiles("https://github.com/ftpautosync/ftpautosync", "master", "File");
                    // Both listings scrape the same repository root page, once for file (blob)
                    // links and once for folder (tree) links; a WebException reverts the config
                    // and propagates to the catch below.
                    folderList=listFiles("https://github.com/ftpautosync/ftpautosync", "master", "Folder");

        

                    //downloads files to latest file state in the Temp folder
                    downloadFilesFromOnlineDirectory(new WebClient(), fileList, folderList, "https://github.com/ftpautosync/ftpautosync", "https://raw.githubusercontent.com/ftpautosync/ftpautosync", "master", "Temp");

                    //installs updates from Temp to program base
                    installUpdates("Temp", "");
                    
                    
                }
                else if (isInstallationPending() == true)
                {
                    //do update 2nd time
                    //carry out leftover Update
                    //install update stuff from the 1st time update
                    installUpdates("Temp", "");
                }



                //close Update Agent Program
                System.Windows.Application.Current.Shutdown();
            }
            catch (Exception ex)
            {
                // Shutdown sits inside the try, so after an exception only these two message boxes
                // run and the application is not shut down from here.
                System.Windows.MessageBox.Show(ex.Message);
                System.Windows.MessageBox.Show(ex.StackTrace);
            }
        }

        //download version from online
        //do checks in local config file
        //write to file: read, writeline, close, delete, write new
        /// <summary>
        /// Checks the versions of the online version and the local version for version number difference.
        /// </summary>
        /// <returns></returns>
        public bool ifCarryOutUpdate()
        {
            // The update goes ahead only when all three conditions hold; each is decided in its
            // own try block, so one failure does not skip the others.
            bool configConditionPassed = false;
            bool versionConditionPassed = false;
            bool connectionConditionPassed = false;
            double onlineVersion = 1;
            double localVersion = 1;
            try
            {
                //local file
                using (StreamReader sr0 = new StreamReader(path + "\\config.txt"))
                {
                    string str0 = sr0.ReadLine();
                    // An empty file gives null here and Equals then throws; that is not
                    // FileNotFoundException, so the gate stays false.
                    if (str0.Equals("True"))
                    {
                        configConditionPassed = true;
                    }
                    else if (str0.Equals("False"))
                    {
                        configConditionPassed = false;
                    }
                }

            }
            catch (Exception ex)
            {
                if (ex is FileNotFoundException)
                {
                    // Only a missing file gets defaults: gate True, local version 1.0, pending
                    // flag True; this three-line file has no fourth line.
                    using (StreamWriter sw = new StreamWriter(path + "\\config.txt"))
                    {
                        sw.WriteLine("True");
                        sw.WriteLine("1.0");
                        sw.WriteLine("True");
                    }
                    configConditionPassed = true;

                }
            }

            //check if online version is greater that local version
            try
            {
                //get online version
                WebClient webClient = new WebClient();
                byte[] dataBuffer = webClient.DownloadData("https://raw.githubusercontent.com/ftpautosync/ftpautosync/master/UpdateAgent/Version.txt");

                //Convert the byte[] to a string using UTF8 encoding
                string strMaxVersion = Encoding.UTF8.GetString(dataBuffer);

                // Invariant culture makes "1.2" parse as one point two even where the decimal
                // separator is a comma; the default number style also accepts surrounding
                // whitespace such as a trailing newline.
                onlineVersion = double.Parse(strMaxVersion, CultureInfo.InvariantCulture);
                oldVersionOnlineForReverting = onlineVersion;


                using (StreamReader sr = new StreamReader(path + "\\config.txt"))
                {
                    string str = sr.ReadLine();

                    string localVersionLine = sr.ReadLine();

                    string temp2 = sr.ReadLine();

                    localVersion = double.Parse(localVersionLine, CultureInfo.InvariantCulture);
                    oldVersionLocalForReverting = localVersion;


                    if (onlineVersion > localVersion)
                    {
                        versionConditionPassed = true;
                    }
                    else
                    {
                        versionConditionPassed = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in download, parse or read counts as no newer version; the version
                // variables keep whatever was assigned before the failure.
                versionConditionPassed = false;
            }


            // A missing subfolder forces both conditions true, overriding a False gate and an
            // equal version; the enumeration below then throws DirectoryNotFoundException, which
            // the empty catch swallows.
            try
            {
                //check if directory exists, if it does not, then do update, automatically set to 1 since the condition to satisfy is onlineVersion > localVersion
                //else, do checks in the directory and if empty, then set to 1

                //check if directory exists
                if (Directory.Exists(originalDirectory + "\\ConfigureAndPlay") == false)
                {

                    //override
                    configConditionPassed = true;
                    versionConditionPassed = true;
                }

                //check if directory is empty
                var listOfFiles = Directory.EnumerateFiles(originalDirectory + "\\ConfigureAndPlay");
                var listOfDirectories = Directory.EnumerateDirectories(originalDirectory + "\\ConfigureAndPlay");
                // An existing but empty subfolder is treated like a missing one and also forces
                // both conditions true.
                if (listOfFiles.Count() == 0 && listOfDirectories.Count() == 0)
                {
                    configConditionPassed = true;
                    versionConditionPassed = true;
                }
            }
            catch (Exception ex)
            {
            }


            //check if operating internet connection exist
            try
            {
                // Opening any response stream counts as connected; any exception, such as a
                // name-resolution failure or an HTTP error status, marks it false.
                using (var client = new WebClient())
                using (var stream = client.OpenRead("http://www.google.com"))
                {
                    connectionConditionPassed = true;
                }
            }
            catch (Exception ex)
            {
                connectionConditionPassed = false;
            }

            //final check
            if ((configConditionPassed & versionConditionPassed & connectionConditionPassed) == true)
            {
                //install update stuff
                using (StreamWriter sw = new StreamWriter(path + "\\config.txt"))
                {
                    sw.WriteLine("True");
                    sw.WriteLine(localVersion.ToString(CultureInfo.InvariantCulture));
                    sw.WriteLine("False");
                    sw.WriteLine(onlineVersion.ToString(CultureInfo.InvariantCulture));
                }
            }
            // The non-short-circuit & gives the same result as a logical AND here, since all three
            // values are already computed.
            return (configConditionPassed & versionConditionPassed & connectionConditionPassed);
        }


        //check if an installation was pending (update the rest of files that cannot be updated by itself due to being an Update Agent)
        public bool isInstallationPending()
        {
            try
            {
                //read third line of file and check if it is false
                //local file
                using (StreamReader sr0 = new StreamReader(path + "\\config.txt"))
                {
                    string str_part1 = sr0.ReadLine();
                    string str_part2 = sr0.ReadLine();
                    string str_part3 = sr0.ReadLine();
                    string str_part4 = sr0.ReadLine();
                    if (str_part3.Equals("False"))
                    {
                        return true;
                    }
                    else if (str_part3.Equals("True"))
                    {
                        return false;
                    }
                }

            }
            catch (Exception ex)
            { }
            return false;
        }

        //install update, takes in Temp as fromDirectory, and to FTP base directory
        public void installUpdates(string fromDirectory, string toDirectory)
        {
            try
            {
                // With toDirectory empty the target is originalDirectory plus a trailing
                // backslash, so Temp's tree is copied over the base directory itself, overwriting
                // same-named files.
                recursiveCopy(originalDirectory + "\\" + fromDirectory, originalDirectory + "\\" + toDirectory);

                //re-adjust this to reset the update versions
                double onlineVersion, localVersion;
                using (StreamReader sr = new StreamReader(path + "\\config.txt"))
                {
                    string str = sr.ReadLine();
                    string localVersionLine = sr.ReadLine();
                    string temp2 = sr.ReadLine();
                    string onlineVersionLine = sr.ReadLine();
                    localVersion = double.Parse(localVersionLine, CultureInfo.InvariantCulture);
                    onlineVersion = double.Parse(onlineVersionLine, CultureInfo.InvariantCulture);
                }

                using (StreamWriter sw = new StreamWriter(path + "\\config.txt"))
                {
                    sw.WriteLine("True");
                    sw.WriteLine(onlineVersion.ToString(CultureInfo.InvariantCulture));

                    sw.WriteLine("True");

                    sw.WriteLine(onlineVersion.ToString(CultureInfo.InvariantCulture));
                }

                // Explorer windows showing Temp are closed before the folder and everything under
                // it is deleted.
                closeDirectory(fromDirectory);
                Directory.Delete(originalDirectory  + "\\" + fromDirectory, true);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        //recursive Copy
        public void recursiveCopy(string from, string to)
        {
            try
            {
                //Copy all the files & Replaces any files with the same name
                foreach (string file_newPath in Directory.EnumerateFiles(from))
                {
                    // The source prefix is swapped for the target in each path; e.g. from D\Temp
                    // and to D\Out turn D\Temp\sub\a.txt into D\Out\sub\a.txt.
                    String file_oldPath = file_newPath.Replace(from, to);
                    // The overwrite argument is true, so existing files at the target are
                    // replaced.
                    File.Copy(file_newPath, file_oldPath, true);
                }

                foreach (var folder_newPath in Directory.EnumerateDirectories(from))
                {
                    String folder_oldPath = folder_newPath.Replace(from, to);
                    // Each target subfolder is created before recursing so the copies inside it
                    // have a destination; CreateDirectory does nothing if the folder already
                    // exists.
                    Directory.CreateDirectory(folder_oldPath);
                    recursiveCopy(folder_newPath, folder_oldPath);
                }

            }
            catch (Exception ex1)
            {
                throw;
            }

        }

        //revert config due to an exception
        public void revertConfigDueToException()
        {
            // Writes the versions saved in ifCarryOutUpdate back with the pending flag True, so
            // isInstallationPending reports no pending install after a failed listing or download.
            using (StreamWriter sw = new StreamWriter(path + "\\config.txt"))
            {
                sw.WriteLine("True");

                sw.WriteLine(oldVersionLocalForReverting.ToString(CultureInfo.InvariantCulture));

                sw.WriteLine("True");

                sw.WriteLine(oldVersionOnlineForReverting.ToString(CultureInfo.InvariantCulture));
            }
        }

        //gives the original directory
        public string getOriginalDirectory()
        {
            try
            {
                string temp = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // Keeps all but the last 12 characters of the executable's directory; e.g. a
                // 30-character directory yields its first 18. A directory shorter than 12
                // characters gives a negative array size, which throws; the catch shows a message
                // box and null is returned.
                char[] charOriginalDirectory = new char[temp.Length - 12];
                for (int i = 0; i < (temp.Length - 12); i++)
                {
                    charOriginalDirectory[i] = temp[i];
                }

                string returnValue = new string(charOriginalDirectory);

                return returnValue;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("getOriginalDirectory - Exception: " + ex.Message);
            }
            return null;
        }

        //shutdown an open directory
        public void closeDirectory(string folder)
        {
            // Creates the shell COM object for the CLSID shown and enumerates its windows as
            // SHDocVw.InternetExplorer items.
            SHDocVw.ShellWindows shellWindows = (SHDocVw.ShellWindows)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("9BA05972-F6A8-11CF-A442-00A0C90A8F39")));
            string processName;
            string folderPath = originalDirectory + "\\" + folder;
            // LocationURL values are file URLs with forward slashes, so the path is converted
            // before the substring test; Contains also matches windows open on subfolders of this
            // folder.
            string folderUrl = backslashToForwardSlash(folderPath);

            foreach (SHDocVw.InternetExplorer explorerWindow in shellWindows)
            {
                // Only windows whose host executable is named explorer are quit; other windows in
                // the collection are left alone.
                processName = Path.GetFileNameWithoutExtension(explorerWindow.FullName).ToLower();
                if (processName.Equals("explorer") && explorerWindow.LocationURL.Contains(folderUrl))
                {
                    explorerWindow.Quit();
                }
            }
        }

        //delete an existing Temp directory
        /// <summary>
        /// Deletes all files in the Temp local directory recursively.
        /// </summary>
        /// <param name="folder">Specifies the folder/directory to delete</param>
        public void deleteLocalDirectory(string folder)
        {
            // This local variable shadows the field of the same name. A rooted argument, as the
            // recursive call passes, makes Path.Combine return it unchanged.
            string path = System.IO.Path.Combine(originalDirectory, folder);
            System.IO.DirectoryInfo di = new DirectoryInfo(path);

            // Only the contents are removed; the folder passed in stays in place, empty.
            foreach (FileInfo file in di.GetFiles())
            {
                file.Delete();
            }
            foreach (DirectoryInfo dir in di.GetDirectories())
            {
                // The recursive call empties each subdirectory first, because the non-recursive
                // DirectoryInfo.Delete requires an empty directory.
                deleteLocalDirectory(path + "\\" + dir);
                dir.Delete();
            }

        }



        //searching the <a but adding this directory too in front of http://github.com
        public static string GetDirectoryFileListingRegexForUrl(string url, string branchDirectory)
        {
            //using the github notation as the example with file extention of a html
            return "<a href=\"/ftpautosync/ftpautosync/blob/" + branchDirectory + "/.*\">(?<name>.*)</a>";
        }

        //more like, get all sub-directory notation
        public static string GetSubDirectoryListingRegexForUrl(string url, string branchDirectory)
        {
            // Tree links mark folders and blob links mark files (the pattern above); the group
            // named name captures the anchor text. In nested calls branchDirectory looks like
            // master/sub, so only links under that path match.
            return "<a href=\"/ftpautosync/ftpautosync/tree/" + branchDirectory + "/.*\">(?<name>.*)</a>";
        }

        //DLs the online listings of files/folders
        //pass in url of the github directory
        //Directory listing urls. 
        //Basic HTML parser
        //get the local web request, html body text from the url
        public List<string> listFiles(string url, string branchDirectory, string fileOrFolder)
        {
            // Downloads the page HTML and returns the anchor text of every matching link in page
            // order; no matches gives an empty list.
            List<string> returnList = new List<string>();

            //git hub approach
            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            try
            {
                using (var response = (HttpWebResponse)webRequest.GetResponse())
                using (var sr = new StreamReader(response.GetResponseStream()))
                {
                    var page = sr.ReadToEnd();

                    Regex repoLinkRegex = null;
                    // fileOrFolder must be exactly "Folder" or "File" for a pattern to be chosen.
                    if (fileOrFolder == "Folder")
                    {
                        repoLinkRegex = new Regex(GetSubDirectoryListingRegexForUrl(url, branchDirectory));
                    }
                    else if (fileOrFolder == "File")
                    {
                        repoLinkRegex = new Regex(GetDirectoryFileListingRegexForUrl(url, branchDirectory));
                    }

                    var matches = repoLinkRegex.Matches(page);

                    if (matches.Count > 0)
                    {
                        foreach (Match match in matches)
                        {
                            if (match.Success == true)
                            {
                                // Captured text is added as-is; folder names containing </span>
                                // are reworked later by the two refinement methods.
                                returnList.Add(match.Groups["name"].ToString());
                            }
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                //revert configuration back to the previous values, with no installation pending, and stop the update
                revertConfigDueToException();
                // The config is restored before rethrowing, so a failed listing leaves no install
                // pending while the exception still reaches the caller.
                throw;
            }



            return returnList;
        }



        //download all online files
        //gets online source codes
        public void downloadFilesFromOnlineDirectory(WebClient wClient, List<string> fileList, List<string> folderList, string onlineListPath, string onlinePath, string branchDirectory, string localDirectory)
        {
            try
            {
                // Walks the repository depth-first. Each folder is listed from its own page and
                // handled by a recursive call with a longer branch path and local path, and then
                // the files at this level are downloaded into localDirectory.
                bool passedWebRetrieval = false;

                string localDirectoryPath = Path.Combine(originalDirectory, localDirectory);
                if (folderList.Count != 0)
                {
                    foreach (string folder in folderList)
                    {
                        // The UpdateAgent folder is never descended into or downloaded.
                        if (folder.Equals("UpdateAgent") != true)
                        {
                            // Two forms of the name are built: one with a backslash for the local
                            // path and one with a slash for the URL.
                            string folderName = gitHubEmptyDirectoryRefinement(folder);

                            string folderNameForRegex = gitHubEmptyDirectoryRefinementRegex(folder);

                            // The resolved local folder must lie below this level's local
                            // directory; names that resolve outside it, for example through ..,
                            // are skipped.
                            if (isInsideDirectory(localDirectoryPath, originalDirectory + "\\" + localDirectory + "\\" + folderName) == false)
                            {
                                continue;
                            }

                            Directory.CreateDirectory(originalDirectory + "\\" + localDirectory + "\\" + folderName);

                            // The folder's own page, onlineListPath/tree/branch/folder, is listed
                            // with branchDirectory extended the same way, so the patterns match
                            // links under that folder.
                            List<string> fileListEx = listFiles(onlineListPath + "/tree/" + branchDirectory + "/" + folderNameForRegex, branchDirectory + "/" + folderNameForRegex, "File");

                            List<string> folderListEx = listFiles(onlineListPath + "/tree/" + branchDirectory + "/" + folderNameForRegex, branchDirectory + "/" + folderNameForRegex, "Folder");

                            // Each level gets its own WebClient, which that level's finally
                            // disposes.
                            downloadFilesFromOnlineDirectory(new WebClient(), fileListEx, folderListEx, onlineListPath, onlinePath, branchDirectory + "/" + folderNameForRegex, localDirectory + "\\" + folderName);
                        }
                    }
                }

                foreach (string file in fileList)
                {
                    // Same containment test for files before any download.
                    if (isInsideDirectory(localDirectoryPath, localDirectoryPath + "\\" + file) == false)
                    {
                        continue;
                    }

                    passedWebRetrieval = false;
                    while (passedWebRetrieval == false)
                    {
                        try
                        {
                            // The raw URL is onlinePath/branchDirectory/file; e.g. branch
                            // master/docs and file a.txt give onlinePath/master/docs/a.txt, saved
                            // at the matching relative place under Temp.
                            wClient.DownloadFile(onlinePath + "/" + branchDirectory + "/" + file, localDirectoryPath + "\\" + file);
                            passedWebRetrieval = true;
                        }
                        catch (Exception ex)
                        {
                            // HTTP 503 replies are retried after one second, with no retry limit,
                            // for as long as they keep coming; any other error is rethrown and
                            // ends the whole download.
                            if (ex is WebException webException && webException.Response is HttpWebResponse webResponse && webResponse.StatusCode == HttpStatusCode.ServiceUnavailable)
                            {
                                passedWebRetrieval = false;
                                System.Threading.Thread.Sleep(1000);
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every recursion level catches, reverts the config and rethrows, so a failure
                // deep in the tree reverts once per level on the way up.
                revertConfigDueToException();
                throw;
            }finally {
                wClient.Dispose();
            }
        }

        //checks that a local path resolves to a location below the given directory
        private static bool isInsideDirectory(string baseDirectory, string candidate)
        {
            try
            {
                // GetFullPath resolves .. segments in both paths, and the trailing backslash on
                // the base keeps a sibling such as Temp2 from counting as inside Temp. Example:
                // base C:\A\Temp and candidate C:\A\Temp\..\x.txt resolve to C:\A\x.txt, which is
                // rejected. Case is ignored, and a path GetFullPath throws on gives false.
                string basePath = Path.GetFullPath(baseDirectory).TrimEnd('\\') + "\\";
                string fullPath = Path.GetFullPath(candidate);
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        //removing %252Bs, or any in-between items in a folder name
        public string gitHubEmptyDirectoryRefinement(string folderName)
        {
            // Rewrites names containing </span>, a 7-character tag, which is why the result is 7
            // shorter. Characters before the first '<' are copied, the one just before it is
            // overwritten with a backslash, and the text after the tag follows. Example:
            // ab/</span>cd (12 characters) becomes ab\cd (5). Shorter names, or names without the
            // tag, are returned unchanged.
            if (folderName.Length > 7)
            {
                char[] returnArray = new char[folderName.Length - 7];
                string returnStr = null;

                if (folderName.Contains("</span>") == true)
                {

                    for (int i = 0; i < folderName.Length; i++)
                    {

                        if (folderName[i] == '<')
                        {
                            returnArray[i - 1] = '\\';
                            for (int i2 = i + 7; i2 < folderName.Length; i2++)
                            {
                                returnArray[i] = folderName[i2];

                                i++;
                            }

                            break;
                        }
                        returnArray[i] = folderName[i];
                    }

                    returnStr = new string(returnArray);

                    return returnStr;
                }
            }

            return folderName;
        }

        /// <summary>
        /// Same transformation as gitHubEmptyDirectoryRefinement, but the character before the tag
        /// is kept, so ab/&lt;/span&gt;cd becomes ab/cd, the form placed in repository URLs.
        /// </summary>
        public string gitHubEmptyDirectoryRefinementRegex(string folderName)
        {
            if (folderName.Length > 7)
            {
                char[] returnArray = new char[folderName.Length - 7];
                string returnStr = null;

                if (folderName.Contains("</span>") == true)
                {

                    for (int i = 0; i < folderName.Length; i++)
                    {

                        if (folderName[i] == '<')
                        {

                            for (int i2 = i + 7; i2 < folderName.Length; i2++)
                            {
                                returnArray[i] = folderName[i2];

                                i++;
                            }

                            break;
                        }
                        returnArray[i] = folderName[i];
                    }

                    returnStr = new string(returnArray);


                    return returnStr;
                }
            }

            return folderName;
        }

        //convert backslash to forward slash
        public string backslashToForwardSlash(string path)
        {
            // A character-for-character swap with the length unchanged; e.g. C:\A\Temp becomes
            // C:/A/Temp.
            char[] returnArray = new char[path.Length];
            for (int i = 0; i < path.Length; i++)
            {
                if (path[i] == '\\')
                {
                    returnArray[i] = '/';
                }
                else
                {
                    returnArray[i] = path[i];
                }
            }

            string returnStr = new string(returnArray);
            return returnStr;
        }

        //close currently open programs
        public void closeCurrentProgram()
        {
            try
            {
                // Every process with either name is killed; the message box is modal, so each kill
                // waits until the user dismisses it. Any exception is swallowed and the update
                // continues.
                Process[] process_FTPAutoSync = Process.GetProcessesByName("FTPAutoSync");
                Process[] process_FTPDownload4 = Process.GetProcessesByName("FTPDownload4");

                if (process_FTPAutoSync.Length >= 1)
                {
                    foreach (Process process in process_FTPAutoSync)
                    {
                        System.Windows.MessageBox.Show("Closing FTPAutoSync For Updating. " + process.ProcessName, "FTPAutoSync Update");
                        process.Kill();
                    }
                }

                if (process_FTPDownload4.Length >= 1)
                {
                    foreach (Process process in process_FTPDownload4)
                    {
                        System.Windows.MessageBox.Show("Closing FTPAutoSync For Updating. " + process.ProcessName, "FTPAutoSync Update");
                        process.Kill();
                    }
                }
            }
            catch (Exception ex)
            { }
        }

    }

}
