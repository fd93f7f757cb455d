/*
 * Registers an installer whose install and uninstall hooks add no work of their own, plus private
 * helpers that grant the Everyone account access to folders and files and delete settings files
 * matched by name suffix. Each access helper reads the current access list, adds one Allow rule,
 * and writes the list back, so existing rules are kept.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Configuration.Install;
using System.IO;
using System.ComponentModel;
using System.Security.AccessControl;

namespace CustomAction
{
    /// <summary>
    /// RunInstaller(true) makes installation tools pick up and run this class.
    /// </summary>
    [RunInstaller(true)]
    public class CustomInstaller : Installer
    {
        private System.ComponentModel.IContainer components;

        public CustomInstaller()
        {
            InitializeComponent();
        }

        protected override void OnAfterInstall(IDictionary savedState)
        {
            // nothing really
        }

        protected override void OnAfterUninstall(IDictionary savedState)
        {
            base.OnAfterUninstall(savedState);
        }

        private void AllowFilesFullControlIn(string dirPath, string filter = null)
        {
            var dirInfo = new DirectoryInfo(dirPath);
            if (dirInfo.Exists)
            {
                // A null filter takes every file; otherwise a pattern such as "*.xml" selects
                // them. Only top-level files are touched, and a missing folder changes nothing.
                var fileNames = filter == null ? dirInfo.GetFiles() : dirInfo.GetFiles(filter);
                foreach (var fi in fileNames)
                {
                    AllowFileFullControl(fi);
                }
            }
        }

        private void AllowDirectoryReadWrite(DirectoryInfo dir)
        {
            var ds = dir.GetAccessControl();
            // ObjectInherit with NoPropagateInherit passes the rule only to files directly inside
            // this folder, not to subfolders or their contents. Delete and execute rights are not
            // included.
            ds.AddAccessRule(new FileSystemAccessRule("Everyone",
                FileSystemRights.ReadData |
                FileSystemRights.WriteData |
                FileSystemRights.AppendData |
                FileSystemRights.ReadExtendedAttributes |
                FileSystemRights.WriteExtendedAttributes |
                FileSystemRights.ReadAttributes |
                FileSystemRights.WriteAttributes |
                FileSystemRights.ReadPermissions,
                InheritanceFlags.ObjectInherit,
                PropagationFlags.NoPropagateInherit,
                AccessControlType.Allow));

            // The added rule takes effect only when the list is written back here.
            dir.SetAccessControl(ds);
        }

        private void AllowFileFullControl(FileInfo ff)
        {
            var fs = ff.GetAccessControl();
            fs.AddAccessRule(new FileSystemAccessRule("Everyone", FileSystemRights.FullControl, InheritanceFlags.None, PropagationFlags.None, AccessControlType.Allow));
            ff.SetAccessControl(fs);
        }

        private void DeleteUserSettingFiles(string path)
        {
            var dir = new DirectoryInfo(path);
            if (Directory.Exists(dir.FullName))
            {
                // Lower-casing makes the match case-insensitive, so "A_ResultSelectionConfig.XML"
                // is deleted. ToList collects the matches before any file is removed.
                dir.GetFiles().Where(v => v.Name.ToLower().EndsWith("_resultselectionconfig.xml")).ToList().ForEach(v =>
                {
                    v.Delete();
                });
            }
        }

        /// <summary>
        /// Disposes the container created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
