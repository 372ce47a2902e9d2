/*
 * Holds the application's settings as public fields and stores them in a text file of key=value
 * lines at the path given to the constructor. Save writes every field in a fixed order, and Load
 * reads the file back line by line, matching keys without regard to case and parsing numbers and
 * booleans. The image and mail code read these fields directly. ReplaceFormat is a static helper
 * that expands time placeholders in a format string.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace WEBCAMsupporter
{
    public class Config
    {
        /// <summary>
        /// Path shared by Save and Load. With the parameterless constructor it stays empty, and
        /// opening a stream on an empty path throws, so both methods then return false.
        /// </summary>
        private String ConfigFile = string.Empty;
        public bool AutoStart;
        public bool AutoTaskTrayIn;
        public String CameraName = String.Empty;
        public String TargetFilePath = string.Empty;
        public String CopyTo = string.Empty;
        public String AddFormat = string.Empty;
        public Int32 Threshold = 100;
        public String NotifyTo = string.Empty;
        public String MailServer = string.Empty;
        public String MailAddress = string.Empty;
        public String MailPassword = string.Empty;
        public String MailAccount = string.Empty;
        public String POPServer = string.Empty;
        public bool POPbeforeSMTP;
        /// <summary>
        /// Saved and loaded under keys prefixed "ImageRotation." rather than under the class or
        /// field name.
        /// </summary>
        public class _RotationImage{
            public bool Enable;
            /// <summary>
            /// ImageControl.RotationImage turns the image RotationAngle / 90 times by a clockwise
            /// quarter turn, so 270 gives 3 turns, 100 truncates to 1 and negative values give
            /// none.
            /// </summary>
            public int RotationAngle;
        };
        public _RotationImage RotationImage = new _RotationImage();
        public String FTPServer = String.Empty;
        public String FTPUser = string.Empty;
        public String FTPPassword = string.Empty;
        public int WatchStart;
        public int WatchEnd;
        public int ContinuationLimit;
        /// <summary>
        /// Smallest gap between the R+G+B sums of two pixels (each sum is 0–765) that
        /// ImageControl.CompareImage counts as a changed pixel.
        /// </summary>
        public int ColorPartial = 24;
        /// <summary>
        /// Bare file name that CompareImage joins to the application's startup folder when it
        /// writes the difference image.
        /// </summary>
        public string PatchImage = "patch.jpg";
        public Config()
        {
        }
        public Config(String fileName)
        {
            ConfigFile = fileName;
        }
        public bool Save()
        {
            try
            {
                // Passing false overwrites any existing file instead of appending to it.
                using (StreamWriter writer = new StreamWriter(ConfigFile, false))
                {
                    // Each key here matches a case in Load. Booleans are written through ToString
                    // as "True" or "False", which bool.Parse accepts when the file is read back.
                    writer.WriteLine("CameraName=" + this.CameraName);
                    writer.WriteLine("TargetFilePath=" + this.TargetFilePath);
                    writer.WriteLine("CopyTo=" + this.CopyTo);
                    writer.WriteLine("AddFormat=" + this.AddFormat);
                    writer.WriteLine("AutoStart=" + AutoStart);
                    writer.WriteLine("AutoTaskTrayIn=" + AutoTaskTrayIn);
                    writer.WriteLine("Threshold=" + Threshold);
                    writer.WriteLine("NotifyTo=" + this.NotifyTo);
                    writer.WriteLine("MailServer=" + this.MailServer);
                    writer.WriteLine("MailAddress=" + this.MailAddress);
                    writer.WriteLine("MailPassword=" + this.MailPassword);
                    writer.WriteLine("MailAccount=" + this.MailAccount);
                    writer.WriteLine("POPServer=" + this.POPServer);
                    writer.WriteLine("POPbeforeSMTP=" + this.POPbeforeSMTP);
                    writer.WriteLine("FTPServer=" + this.FTPServer);
                    writer.WriteLine("FTPUser=" + this.FTPUser);
                    writer.WriteLine("FTPPassword=" + this.FTPPassword);
                    writer.WriteLine("ImageRotation.Enable=" + this.RotationImage.Enable);
                    writer.WriteLine("ImageRotation.RotationAngle=" + this.RotationImage.RotationAngle);
                    writer.WriteLine("WatchStart=" + this.WatchStart);
                    writer.WriteLine("WatchEnd=" + this.WatchEnd);
                    writer.WriteLine("ContinuationLimit=" + this.ContinuationLimit);
                    writer.WriteLine("ColorPartial=" + this.ColorPartial);
                    writer.WriteLine("PatchImage=" + this.PatchImage);

                    writer.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any I/O failure, such as a missing folder or denied access, is reported only as
                // false.
                return false;
            }
        }
        /// <summary>
        /// Only assigns fields whose keys appear in the file, so absent keys keep their current
        /// values. If a key appears twice, the later line wins.
        /// </summary>
        public bool Load()
        {
            try
            {
                using (StreamReader reader = new StreamReader(ConfigFile))
                {
                    while (!reader.EndOfStream)
                    {
                        // The try around each line lets one bad value, such as "Threshold=abc" or
                        // "AutoStart=yes", be skipped while the field keeps its previous value and
                        // reading goes on.
                        try
                        {
                            String line = reader.ReadLine();
                            // With a count of 2 the line is split only at the first '=', so values
                            // may contain '=': "AddFormat=a=b" yields the key "AddFormat" and the
                            // value "a=b".
                            String[] lines = line.Split(new char[] { '=' }, 2);
                            // Lines without '=', blank lines among them, give a single element and
                            // are ignored.
                            if (2 <= lines.Length)
                            {
                                // Upper-casing the key makes "cameraname" and "CameraName" both
                                // match. Unknown keys fall through the switch and are ignored.
                                switch (lines[0].ToUpper())
                                {
                                    case "CAMERANAME":
                                        CameraName = lines[1];
                                        break;
                                    case "TARGETFILEPATH":
                                        TargetFilePath = lines[1];
                                        break;
                                    case "COPYTO":
                                        CopyTo = lines[1];
                                        break;
                                    case "ADDFORMAT":
                                        AddFormat = lines[1];
                                        break;
                                    case "AUTOSTART":
                                        AutoStart = bool.Parse(lines[1]);
                                        break;
                                    case "AUTOTASKTRAYIN":
                                        AutoTaskTrayIn = bool.Parse(lines[1]);
                                        break;
                                    case "THRESHOLD":
                                        Threshold = Int32.Parse(lines[1]);
                                        break;
                                    case "NOTIFYTO":
                                        NotifyTo = lines[1];
                                        break;
                                    case "MAILSERVER":
                                        MailServer = lines[1];
                                        break;
                                    case "MAILADDRESS":
                                        MailAddress = lines[1];
                                        break;
                                    case "MAILPASSWORD":
                                        MailPassword = lines[1];
                                        break;
                                    case "MAILACCOUNT":
                                        MailAccount = lines[1];
                                        break;
                                    case "POPSERVER":
                                        POPServer = lines[1];
                                        break;
                                    case "POPBEFORESMTP":
                                        POPbeforeSMTP = bool.Parse(lines[1]);
                                        break;
                                    case "FTPSERVER":
                                        FTPServer = lines[1];
                                        break;
                                    case "FTPUSER":
                                        FTPUser = lines[1];
                                        break;
                                    case "FTPPASSWORD":
                                        FTPPassword = lines[1];
                                        break;
                                    case "COLORPARTIAL":
                                        ColorPartial = Int32.Parse(lines[1]);
                                        break;
                                    case "PATCHIMAGE":
                                        PatchImage = lines[1];
                                        break;
                                    case "IMAGEROTATION.ENABLE":
                                        RotationImage.Enable = bool.Parse(lines[1]);
                                        break;
                                    case "IMAGEROTATION.ROTATIONANGLE":
                                        RotationImage.RotationAngle = Int32.Parse(lines[1]);
                                        break;
                                    case "WATCHSTART":
                                        WatchStart = Int32.Parse(lines[1]);
                                        break;
                                    case "WATCHEND":
                                        WatchEnd = Int32.Parse(lines[1]);
                                        break;
                                    case "CONTINUATIONLIMIT":
                                        ContinuationLimit = Int32.Parse(lines[1]);
                                        break;
                                }
                            }
                        }
                        catch (Exception ex) { }
                    }
                    reader.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                // A missing or unreadable file returns false. Any fields already assigned before
                // the failure keep their new values.
                return false;
            }
        }
        /// <summary>
        /// Placeholders are case-sensitive: {MM} is the month and {mm} the minute. Each is padded
        /// to two digits, so at 09:05:07 the string "{hh}{mm}{ss}" becomes "090507".
        /// </summary>
        public static String ReplaceFormat(String format)
        {
            // The year is reduced modulo 100 and padded, so a year ending in 07 becomes "07".
            String result = format.Replace("{YY}", String.Format("{0:00}",DateTime.Today.Year % 100));
            result = result.Replace("{MM}", String.Format("{0:00}",DateTime.Today.Month));
            result = result.Replace("{DD}", String.Format("{0:00}", DateTime.Today.Day));
            result = result.Replace("{hh}", String.Format("{0:00}", DateTime.Now.Hour));
            result = result.Replace("{mm}", String.Format("{0:00}", DateTime.Now.Minute));
            result = result.Replace("{ss}", String.Format("{0:00}", DateTime.Now.Second));
            // {pp} is always replaced with the fixed text "0000".
            result = result.Replace("{pp}", String.Format("{0:0000}", 0));
            return result;

        }
    }
}
