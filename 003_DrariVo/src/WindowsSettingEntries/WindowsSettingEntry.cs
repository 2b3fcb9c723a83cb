using System;
using System.Windows;
using static pee.pex;
using Microsoft.Win32;

namespace WindowsSettingEntries{
    public class WindowsSettingEntry{
        #region Properties

        /// <summary>
        /// Public field that also has GetSection and SetSection. Equals compares only this field.
        /// </summary>
        public eWindowsSettingSection Section;
        private string keyName;
        private string valueName;
        /// <summary>
        /// The data to write when the setting is applied.
        /// </summary>
        private string valueData;
        /// <summary>
        /// The data the value held before, kept apart from valueData.
        /// </summary>
        private string oldValueData;
        private eActionType action;
        private eActionToPerform actionToPerform;
        private eRestartType restartType;
        private bool isSelected;
        private string description;

        public eWindowsSettingSection GetSection()
  {
    return this.Section;
  }

        public void SetSection(eWindowsSettingSection Value)
  {
    this.Section = Value;
  }

        public string GetKeyName()
  {
    return this.keyName;
  }

        public void SetKeyName(string Value)
  {
    this.keyName = Value;
  }

        public string GetValueName()
  {
    return this.valueName;
  }

        public void SetValueName(string Value)
  {
    this.valueName = Value;
  }

        public string GetValueData()
  {
    return this.valueData;
  }

        public void SetValueData(string Value)
  {
    this.valueData = Value;
  }

        public string GetOldValueData()
  {
    return this.oldValueData;
  }

        public void SetOldValueData(string Value)
  {
    this.oldValueData = Value;
  }

        public eActionType Action
        {
            get
            {
                return this.action;
            }
            set
            {
                this.action = value;
            }
        }

        public eActionToPerform GetActionToPerform()
  {
    return this.actionToPerform;
  }

        public void SetActionToPerform(eActionToPerform Value)
  {
    this.actionToPerform = Value;
  }

        public eRestartType GetRestartType()
  {
    return this.restartType;
  }

        public void SetRestartType(eRestartType Value)
  {
    this.restartType = Value;
  }

        public bool GetIsSelected()
  {
    return this.isSelected;
  }

        public void SetIsSelected(bool Value)
  {
    this.isSelected = Value;
  }

        public string GetDescription()
  {
    return this.description;
  }

        public void SetDescription(string Value)
  {
    this.description = Value;
  }

        public override bool Equals(object obj)
  {
    // Only another WindowsSettingEntry can be equal. Any other type, or null, returns false.
    bool flag = !(obj is WindowsSettingEntry);
    bool result;
    if (flag)
    {
       result = false;
    }
    else
    {
       // Equality looks at Section alone. Two entries with different key names, data or actions
       // still count as equal if their sections match.
       eWindowsSettingSection local = ((WindowsSettingEntry)obj).GetSection();
       result = local.Equals(this.Section);
    }

    return result;
  }

        public override int GetHashCode()
  {
    return this.Section.GetHashCode();
  }


     #endregion

     #region Constructors

        /// <summary>
        /// Leaves every string null, every enum at its default and isSelected false, so each value
        /// must be set before use.
        /// </summary>
        public WindowsSettingEntry()
  {
        }

        /// <summary>
        /// isSelected (GetIsSelected) and description are not taken here and keep their defaults until set.
        /// </summary>
        public WindowsSettingEntry(eWindowsSettingSection oSetting, string sKeyName, string sValueName, string sValueData, string sOldValueData, eActionType eAction, eActionToPerform eActionsToPerform, eRestartType eRestartType)
  {
    // The setters only assign, so setting fields directly or through them gives the same result.
    this.Section = oSetting;
    this.SetKeyName(sKeyName);
    this.SetValueName(sValueName);
    this.SetValueData(sValueData);
    this.oldValueData = sOldValueData;
    this.action = eAction;
    this.actionToPerform = eActionsToPerform;
    this.restartType = eRestartType;
  }

     #endregion

        // Получение раздела реестра по заданному пути
        public RegistryKey GetRootKey(string Fg_RegistryPath)
  {
    // A new logger is made on every call, whether or not anything goes wrong.
    JdY.RdI logger = new JdY.RdI();
    RegistryKey local = null;
    try
    {
      // The whole argument, upper-cased, must equal one hive name exactly. A path that carries a
      // subkey after the hive therefore matches nothing and yields null.
      if (Fg_RegistryPath.ToUpper().Equals(hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286376110)))
      {
        local = Registry.ClassesRoot;
      }
      else
      {
        if (Fg_RegistryPath.ToUpper().Equals(hECL.BECh.EECs(unchecked(-1278293086 + -708055610) ^ -1986470160)))
        {
          local = Registry.CurrentUser;
        }
        else
        {
          if (Fg_RegistryPath.ToUpper().Equals(hECL.BECh.EECs(-1478573388 ^ -1478602564)))
          {
            local = Registry.LocalMachine;
          }
          else
          {
            if (Fg_RegistryPath.ToUpper().Equals(hECL.BECh.EECs(-764505011 << 4 ^ 652862358)))
            {
              local = Registry.Users;
            }
            else
            {
              if (Fg_RegistryPath.ToUpper().Equals(hECL.BECh.EECs(1029432289 ^ 1029278489)))
              {
                local = Registry.CurrentConfig;
              }
            }
          }
        }
      }
    }
    catch (System.Exception ex)
    {
      // Any exception, including a null argument failing at ToUpper, is logged here and not
      // rethrown, so callers get null just as for an unknown name.
      logger.cV6(string.Format(hECL.BECh.EECs(-253297773 << 2 ^ -1013348498), this, ex.Message));
    }
    // Null means either no hive matched or the lookup threw. Callers must check for it before
    // opening subkeys.
    return local;
  }
    }
}
