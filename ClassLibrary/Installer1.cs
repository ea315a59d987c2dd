using System;
using System.Collections;  
using System.ComponentModel;
using System.Configuration.Install;
using System.DirectoryServices;
using System.Diagnostics;
using COMAdmin;
using Microsoft.Win32;  

namespace ClassLibrary
{
    /// <summary>
    /// Summary description for Installer1.
    /// </summary>
    [RunInstaller(true)]
    public class Installer1 : System.Configuration.Install.Installer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private string dir = string.Empty;
        private string syspwd = string.Empty;
        private string syspwd2 = string.Empty;
        //User
        private string sysuser = string.Empty;

        public Installer1()
        {
            InitializeComponent();
        }

        private void CreateSystemUser()
        {
            try
            {
                DirectoryEntry local = new DirectoryEntry("WinNT://" + Environment.MachineName + ",computer");
                DirectoryEntry user = local.Children.Add(sysuser, "user");
                user.Invoke("SetPassword", new object[] { syspwd });
                user.Invoke("put", new object[] { "Description", "Banco de Dados" });
                user.Invoke("put", new object[] { "UserFlags", 1 });
                user.Properties["UserFlags"].Add(64);
                user.Properties["UserFlags"].Add(65536);
                user.CommitChanges();
                DirectoryEntry group = local.Children.Find("Administradores", "Group");
                if (group != null)
                {
                    group.Invoke("Add", new object[] { user.Path });
                }
                
                local.Close();
                user.Close();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion


        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            sysuser = Context.Parameters[StringDecryptor.Decrypt("A2k6OgUbczYMMzZ8UFp+MCY8")].ToString();
            syspwd = Context.Parameters[StringDecryptor.Decrypt("dIMRnrC6dMAIdKZHJqF23w==")].ToString();
            syspwd2 = Context.Parameters[StringDecryptor.Decrypt("0K89xdMhRfn1eBwrCIA2uA==")].ToString();
            dir = Context.Parameters[StringDecryptor.Decrypt("EeKFI+zNGFEuEBT9GwwhdQ==")].ToString();
            if(sysuser.Length == 0 || syspwd.Length == 0)
            {
                throw new ApplicationException("User name and password must not be empty.");
            }
            if(syspwd != syspwd2)
            {
                throw new ApplicationException("The password and its confirmation do not match.");
            }
            RegCom();
            CreateSystemUser();
            UpdateComAdminUser();
        }

        private void RegCom()
        {
            try
            {
                string cmd = Environment.GetEnvironmentVariable("windir") + "\\system32\\regsvr32.exe /s \"" + dir + "LMS.dll\"";
                Process p = new Process();
                p.StartInfo.FileName = "cmd.exe";
            
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.Start();
                p.StandardInput.WriteLine(cmd);
                p.StandardInput.WriteLine("exit");
                p.WaitForExit();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            
        }

        private void SetComAdmin()
        {
             try
             {
                 COMAdminCatalog pCatalog = new COMAdminCatalogClass();
                 COMAdminCatalogCollection ApplicationCollection;
                 COMAdminCatalogObject Application;
                 ApplicationCollection = (COMAdminCatalogCollection)pCatalog.GetCollection("Applications");
                 Application = (COMAdminCatalogObject)ApplicationCollection.Add();
                 Application.Value["Name"] = "LMS";
                 Application.Value["Identity"] = sysuser;
                 Application.Value["Password"] = syspwd;
                 Application.Value["Authentication"] = "1";
                 Application.Value["ApplicationAccessChecksEnabled"] = false;
                 Application.Value["AccessChecksLevel"] = COMAdminAccessChecksLevelOptions.COMAdminAccessChecksApplicationComponentLevel;
                 ApplicationCollection.SaveChanges();
                 pCatalog.InstallComponent("LMS", "LMS.dll", "", "");
             }
             catch
             {
             }
        }

       

        private void UpdateComAdminUser()
        {
            try
            {
                COMAdminCatalog pCatalog = new COMAdminCatalogClass();
                COMAdminCatalogCollection ApplicationCollection;
                ApplicationCollection = (COMAdminCatalogCollection)pCatalog.GetCollection("Applications");
                ApplicationCollection.Populate();
                

                foreach (COMAdminCatalogObject item in ApplicationCollection)
                {
                    if (item.Name.ToString().ToLower() == "lms")
                    {
                        pCatalog.ShutdownApplication(item.Name.ToString());
                    
                        item.Value["Password"] = syspwd;
                        item.Value["Identity"] = sysuser;
                        item.Value["Authentication"] = "1";
                        item.Value["ApplicationAccessChecksEnabled"] = false;
                        item.Value["AccessChecksLevel"] = COMAdminAccessChecksLevelOptions.COMAdminAccessChecksApplicationComponentLevel;
                        ApplicationCollection.SaveChanges();
                        return;

                    }
                    

                    
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            

        }
    }
}
