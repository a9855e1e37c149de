/*
 * Wraps registry reads, writes and deletions in methods that return a success flag instead of
 * throwing. The read, write and delete helpers catch any exception and report false, and an out
 * value keeps its default. Writes and deletions run only when the process is in the Administrators
 * role or the target hive is Registry.CurrentUser; otherwise they return false without touching
 * the registry. The remaining methods test for product keys under HKEY_LOCAL_MACHINE, join a key's
 * subkey names, and check the OS major version and the process's pointer size.
 */
using System;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace TxLicenseManager
{
    class Utilities
    {
        #region Registry Functions

        /// <summary>
        /// Get the value from the given key
        /// </summary>
        /// 
        public bool getRegistryStringValue(RegistryKey regType,string keyName, string valueName, out string valueData, bool write)
        {
            // True only when the key opens and the value is read. If the value is missing,
            // GetValue returns null and ToString throws, so the catch returns false with valueData
            // left as "".
            bool result = false;
            RegistryKey key = null;
            valueData = "";
            try
            {
                // OpenSubKey without a writable flag opens the key read-only, so reading needs no
                // write access.
                key = regType.OpenSubKey(keyName);
                if (key != null)
                {
                    valueData = key.GetValue(valueName).ToString();
                    result = true;
                }
            }
            catch(Exception e)
            {
				e.ToString();		//does nothing - to avoid warning
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Get the value from the given key
        /// </summary>
        /// 
        public bool getRegistryIntValue(RegistryKey regType, string keyName, string valueName, out int valueData)
        {
            bool result = false;
            RegistryKey key = null;
            valueData = 0;
            try
            {
                key = regType.OpenSubKey(keyName);
                if (key != null)
                {
                    // The cast unboxes directly, so only a value stored as an int (REG_DWORD)
                    // succeeds; a string or long value throws InvalidCastException and a missing
                    // value throws on null, and both end as false with valueData 0.
                    valueData = (int)key.GetValue(valueName);
                    result = true;
                }
            }
            catch(Exception e)
            {
                e.ToString();
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Create a key and set a value in the registry
        /// </summary>
        public bool setRegistryStringValue(RegistryKey regType, string keyName,
            string stringName, string valueData)
        {
            RegistryKey key = null;
            bool result = false;        //default is fail;
            // IsAdmin is evaluated first, so it runs even for CurrentUser. A non-admin call aimed
            // at Registry.LocalMachine skips the block and returns false.
            if(IsAdmin()||(regType == Registry.CurrentUser))
            {
                try
                {
                    // CreateSubKey opens an existing key for writing or creates it, along with any
                    // missing intermediate keys.
                    key = regType.CreateSubKey(keyName);
                    if (key != null)
                    {
                        key.SetValue(stringName, valueData);
                        result = true;
                    }
                }
                catch (Exception e)
                {
                    e.ToString();
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// If this is an integer value, set it in the registry
        /// </summary>
       	public bool setRegistryIntValue(RegistryKey regType, string keyName,
            string stringName, int valueData)
        {
            RegistryKey key = null;
            bool result = false;        //default is fail;
            if(IsAdmin()||(regType == Registry.CurrentUser))
            {
                try
                {
                    key = regType.CreateSubKey(keyName);
                    if (key != null)
                    {
                        // Passing an int makes SetValue store a REG_DWORD, which is the form
                        // getRegistryIntValue can read back.
                        key.SetValue(stringName, valueData);
                        result = true;
                    }
                }
                catch (Exception e)
                {
                    e.ToString();
                    result = false;
                }
            }
            return result;
        }

		/// <summary>
		/// Removes the key and all its subtree
		/// </summary>
		public bool removeRegistryKeyAndSubtree (RegistryKey regType,string keyName, string subKey)
		{
			RegistryKey key;
			bool result = false;
			if(IsAdmin()||(regType == Registry.CurrentUser))
			{
				try 
				{
					// CreateSubKey is used even for deletion, so a missing parent key is created
					// rather than reported.
					key = regType.CreateSubKey(keyName);
					if (key != null)  
					{
						// Checking first turns a missing subkey into a plain false. DeleteSubKey
						// removes subKey only when it has no subkeys of its own; otherwise it
						// throws InvalidOperationException, which the catch turns into false.
						if(key.OpenSubKey(subKey) != null)
						{
							key.DeleteSubKey(subKey);
							result = true;
						}          
					} 
				}
				catch (Exception e) 
				{
					e.ToString();
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Removes the Value
		/// </summary>
		public bool removeRegistryValue (RegistryKey regType,string keyName, string ValueName)
		{
			RegistryKey key;
			bool result = false;
			if(IsAdmin()||(regType == Registry.CurrentUser))
			{
				try 
				{
					key = regType.CreateSubKey(keyName);
					if (key != null)  
					{
						// The value is deleted only if an exact, case-sensitive match is found
						// among the value names, so "Path" does not match a value named "PATH" and
						// the method returns false.
						String[] values = key.GetValueNames();
						foreach(String temp in values)
						{
							if(temp.Equals(ValueName))
							{
								key.DeleteValue(ValueName);
								result = true;
							}
						}
					} 
				}
				catch (Exception e) 
				{
					e.ToString();
					result = false;
				}
			}
			return result;
		}

        /// <summary>
        /// Display an error message that is passed as e exception
        /// </summary>
        private void ShowErrorMessage(Exception e, string Title)
        {
            MessageBox.Show(e.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        /// <summary>
        /// Check Administrator Rights
        /// </summary>
		public bool IsAdmin()
		{
			bool result = false;
		
			// Makes Thread.CurrentPrincipal a WindowsPrincipal for the current Windows identity,
			// which the cast on the next line relies on. The policy applies to the whole
			// application domain, not just this call.
			AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);

			WindowsPrincipal principal = (WindowsPrincipal)Thread.CurrentPrincipal; 
			result = principal.IsInRole(WindowsBuiltInRole.Administrator);
			return result;
		}

		public bool IsPPlannerInstalled()
		{
			bool result = false;
			// Only the existence of the key is tested, opened read-only; no value inside it is
			// read.
			if(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Galtenex\eM-Planner", false) != null)
			{
				result = true;
			}
			return result;
		}

		public bool IsTuneInstalled()
		{
			bool result = false;
			if(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Galtenex\TUNE", false) != null)
			{
				result = true;
			}
			return result;
		}

		public bool IsEMEngineerInstalled()
		{
			bool result = false;
			// This key sits under the TUNE key, so whenever this method returns true,
			// IsTuneInstalled returns true as well.
			if(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Galtenex\TUNE\Assembler", false) != null)
			{
				result = true;
			}
			return result;
		}

		public bool IsProcessDesignerInstalled()
		{
			bool result = false;
			if(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Galtenex\TUNE\NewViewer", false) != null)
			{
				result = true;
			}
			return result;
		}

		public bool IsProcessSimulateInstalled()
		{
			bool result = false;
			if(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Galtenex\TUNE\NewAssembler", false) != null)
			{
				result = true;
			}
			return result;
		}

		public bool IsProcessSimulateTCInstalled()
		{
			bool result = false;
			if(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Galtenex\TUNE\NewAssemblerTC", false) != null)
			{
				result = true;
			}
			return result;
		}

		public string getAllRegistrySubKeyNames(RegistryKey regType, string keyName)
		{
			RegistryKey key;
			string	keyNames = "";
			// Returns the subkey names joined with ", ", for example "A, B". A key with no subkeys
			// gives "", and a missing key gives "Not Available". Unlike the value helpers, this
			// method does not catch exceptions.
			key = regType.OpenSubKey(keyName);
			if (key != null)
			{
				String[] subKeys = key.GetSubKeyNames();
				foreach(String temp in subKeys)
				{
					if(keyNames != "") keyNames += ", ";
					keyNames += temp;
				}
			}
			else
			{
				keyNames = "Not Available";
			}
			return keyNames;
		}

		public bool IsVista()
		{
			bool result = false;
			OperatingSystem os = Environment.OSVersion;
			// The major version is compared as text, so versions 6.0 through 6.3 all return true
			// and version 10 returns false.
			if(os.Version.Major.ToString().Equals("6"))
				result = true;

			return result;
		}

		public bool Is64bit()
		{
			bool result = false;
			// Pointer size reflects the running process, not the OS: a 32-bit process on 64-bit
			// Windows gets 4 here and returns false.
			if(IntPtr.Size == 8)
			{
				result = true;
			}
			return result;
		}

        #endregion

    }

}
