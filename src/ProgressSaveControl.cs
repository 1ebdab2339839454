/*
 * Keeps a snapshot of the call, message and to-do histories, the integer variable dictionary and
 * the clock time as entry 0 of a list. ProgressSave refreshes that entry from the app controllers,
 * writes the list to progressSave.dat under persistentDataPath with BinaryFormatter and sets the
 * "ProgressShouldBeLoaded" PlayerPrefs flag to 1. ProgressLoad reads the file back through a
 * type-restricting binder, pushes entry 0 into the controllers, then resets the apps and posts a
 * message. Every controller's static `me` must be assigned before either call.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class ProgressSaveControl : MonoBehaviour
{
    public static ProgressSaveControl me;
    public List<ProgressSaveEntry> ProgressSavesList = new List<ProgressSaveEntry>();

    private void Awake()
    {
        me = this;
    }

    public void ProgressSave()
    {
        Debug.Log("ProgressSavesList.Count : " + ProgressSavesList.Count);
        // ProgressSave only ever touches index 0, so the first save adds the entry and later saves
        // overwrite its fields.
        if (ProgressSavesList.Count == 0)
        {
            ProgressSavesList.Add(new ProgressSaveEntry
            {
                CallHistoryListForProgressSave = PhoneAppControl.me.HistoryList.ConvertAll(ch => ch.Clone()),
                MessageHistoryListForProgressSave = MessageAppControl.me.HistoryList.ConvertAll(mh => mh.Clone()),
                ToDoHistoryListForProgressSave = ToDoAppControl.me.TodoList.ConvertAll(th => th.Clone()),
                VariablesForProgressSave = new Dictionary<string, int>(PlayerPrefsControl.me.dictionaryVariables),
                ProgressSaveDate = ClockController.me.GetDateTime()
            });
        }
        else
        {
            // Each field gets a new list built from the items' Clone() and a new dictionary, so
            // later edits to the controllers' lists or dictionary do not reach the saved entry.
            ProgressSavesList[0].CallHistoryListForProgressSave = PhoneAppControl.me.HistoryList.ConvertAll(ch => ch.Clone());
            ProgressSavesList[0].MessageHistoryListForProgressSave = MessageAppControl.me.HistoryList.ConvertAll(mh => mh.Clone());
            ProgressSavesList[0].ToDoHistoryListForProgressSave = ToDoAppControl.me.TodoList.ConvertAll(th => th.Clone());
            ProgressSavesList[0].VariablesForProgressSave = new Dictionary<string, int>(PlayerPrefsControl.me.dictionaryVariables);
            ProgressSavesList[0].ProgressSaveDate = ClockController.me.GetDateTime();
        }
        
        BinaryFormatter binaryFormatter = new BinaryFormatter();
        using FileStream fileStream = File.Create(Application.persistentDataPath + "/progressSave.dat");
        // File.Create replaces any existing file, so each save holds only the current list.
        binaryFormatter.Serialize(fileStream, ProgressSavesList);
        fileStream.Close();
        Debug.Log("Saved file : progressSave.dat");
        // The flag is set only after Serialize returns, so a throwing write leaves it unchanged.
        ProgressShouldBeLoadedChange(true);
    }

    public void ProgressLoad()
    {
        if (File.Exists(Application.persistentDataPath + "/progressSave.dat"))
        {
            Debug.Log("Found file : progressSave.dat");
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            // The binder rejects any type outside its list, and the resulting
            // SerializationException leaves ProgressLoad before the controllers or apps are
            // touched.
            binaryFormatter.Binder = new SaveBinder();
            using FileStream fileStream = File.Open(Application.persistentDataPath + "/progressSave.dat", FileMode.Open);
            ProgressSavesList = (List<ProgressSaveEntry>)binaryFormatter.Deserialize(fileStream);
            fileStream.Close();
            Debug.Log("All saved lists are loaded.");

            // These are plain reference assignments, so the controllers share these objects with
            // ProgressSavesList[0] until the next save replaces the entry's fields.
            PhoneAppControl.me.HistoryList = ProgressSavesList[0].CallHistoryListForProgressSave;
            MessageAppControl.me.HistoryList = ProgressSavesList[0].MessageHistoryListForProgressSave;
            ToDoAppControl.me.TodoList = ProgressSavesList[0].ToDoHistoryListForProgressSave;
            PlayerPrefsControl.me.dictionaryVariables = ProgressSavesList[0].VariablesForProgressSave;
            ClockController.me.SetDateTime(ProgressSavesList[0].ProgressSaveDate);
        }
        else
        {
            Debug.Log("There's no progressSave.dat file. ProgressSave list added");
            // With no file, the current state is captured as entry 0, so a later ProgressSave
            // overwrites it rather than adding another.
            ProgressSavesList.Add(new ProgressSaveEntry
            {
                CallHistoryListForProgressSave = PhoneAppControl.me.HistoryList.ConvertAll(ch => ch.Clone()),
                MessageHistoryListForProgressSave = MessageAppControl.me.HistoryList.ConvertAll(mh => mh.Clone()),
                ToDoHistoryListForProgressSave = ToDoAppControl.me.TodoList.ConvertAll(th => th.Clone()),
                VariablesForProgressSave = new Dictionary<string, int>(PlayerPrefsControl.me.dictionaryVariables),
                ProgressSaveDate = ClockController.me.GetDateTime()
            });
        }
      
        // Runs whether or not a file was found.
        MainAppsControl.me.ResetAppsForLoading();

        MainAppsControl.me.AddNewMessage(0, 3);

    }

    /// <summary>
    /// PlayerPrefs stores no bool, so the flag is kept as the int 1 or 0.
    /// </summary>
    public void ProgressShouldBeLoadedChange(bool isItNeeded)
    {
        if (isItNeeded)
        {
            PlayerPrefs.SetInt("ProgressShouldBeLoaded", 1);
        }
        else
        {
            PlayerPrefs.SetInt("ProgressShouldBeLoaded", 0);
        }
    }

    private class SaveBinder : SerializationBinder
    {
        /// <summary>
        /// The string equality comparer is listed because a serialized Dictionary&lt;string,
        /// int&gt; also records its comparer's type.
        /// </summary>
        private static readonly List<Type> savedTypes = new List<Type>
        {
            typeof(List<ProgressSaveEntry>), typeof(ProgressSaveEntry),
            typeof(List<CallHistory>), typeof(CallHistory),
            typeof(List<MessageHistory>), typeof(MessageHistory),
            typeof(List<ToDo>), typeof(ToDo),
            typeof(Dictionary<string, int>), typeof(KeyValuePair<string, int>), Type.GetType("System.Collections.Generic.GenericEqualityComparer`1[System.String]")
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            // A name that does not resolve gives null, which is not in the list and so also
            // throws.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (!savedTypes.Contains(type))
            {
                throw new SerializationException("progressSave.dat holds a type that is not saved : " + typeName);
            }
            return type;
        }
    }

    /// <summary>
    /// [Serializable] is what lets BinaryFormatter write this entry's fields.
    /// </summary>
    [Serializable]
    public class ProgressSaveEntry
    {
        public List<CallHistory> CallHistoryListForProgressSave;
        public List<MessageHistory> MessageHistoryListForProgressSave;
        public List<ToDo> ToDoHistoryListForProgressSave;

        public Dictionary<string, int> VariablesForProgressSave;

        public DateTime ProgressSaveDate;
    }
}
