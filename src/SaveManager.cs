/*
 * Keeps the game's progress in a binary file in the persistent data folder and mirrors it in
 * static state: the levels list, ThemeManager's theme flags and StatsManager's counters. The file
 * has a 13-byte header followed by level, theme and stats sections, each opened by a
 * length-prefixed title; the header holds the version and an Int16 offset to each section. Read
 * loads the file at startup. It resets the file when it is empty or unreadable, migrates it
 * through TransferSaveData when its version is older, and appends records through WriteNewLevels
 * when the level count changed. The Update methods rewrite one section in place and then store
 * where it ended as the next section's offset, so a section that grows must be followed by
 * rewriting the sections after it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

public class SaveManager : MonoBehaviour {

    [SerializeField]
    private static GameManager gm;
    //levels
    private int levelCount;
    //themes
    public static short themeUsed;

    //byte temp to print
    public static string bytes = string.Empty;

    /// <summary>
    /// The Get and Update section methods use this path unchecked, so they need Awake to have run;
    /// WriteNewLevels and ResetSaveData fill in the same default path when it is null.
    /// </summary>
    public static string saveDataFilePath;

    /// <summary>
    /// Files whose stored version is lower than this go through TransferSaveData, which writes this
    /// value at byte 5 when it is done.
    /// </summary>
    static short currentFileVersion = 6;

    /// <summary>
    /// In-memory levels, looked up by levelID rather than by list position; the writers need one
    /// entry for every ID from 1 to GameManager.maxLevelBuildIndex.
    /// </summary>
    public static List<Level> levels = new List<Level>();

    void Awake()
    {
        saveDataFilePath = Application.persistentDataPath + "/save_data.bomb";
    }

    /// <summary>
    /// Linear search by ID; returns null when no level has that ID.
    /// </summary>
    public static Level FindLevel(int levelID)
    {
        foreach (Level level in levels)
        {
            if (levelID == level.levelID)
            {
                return level;
            }
        }
        return null;
    }

    /// <summary>
    /// Mirrors one 6-byte level record in the file: an Int16 ID, one byte each for unlocked and
    /// complete, and an Int16 high score.
    /// </summary>
    public class Level
    {
        public int levelID;
        public bool unlocked;
        public bool complete;
        public int highScore;
    }

    public class Theme
    {
        private short ID;
        private bool unlocked;
    }

    /// <summary>
    /// Snapshot of a file filled section by section by the Get methods, so that TransferSaveData
    /// has every value in memory before its writes start overwriting the sections.
    /// </summary>
    public class SaveDataHolder
    {
        public short levelsTotal;
        public Level[] levels;

        public short themeUsed;
        public short themesTotal;
        public ThemeManager.Theme[] themes;

        public int bombsDropped;
        public int levelPlays;
    }

    public static void TransferSaveData(string filePath)
    {
        //create holder to store data about to be written
        SaveDataHolder holder = new SaveDataHolder();

        // All three sections are read before anything is written, because a grown level section is
        // written over the old theme bytes.
        holder = GetLevelData(holder);

        holder = GetThemeData(holder);

        holder = GetStatsData(holder);

        //read level data and copy it over
        //move level data to list
        levels = new List<Level>(holder.levels);

        // Appends a fresh record for each ID after the saved total. Only the first one can be
        // unlocked, and only when the level whose ID equals the saved total is complete: with 30
        // saved, level 30 complete and 45 in the build, level 31 is unlocked and levels 32 to 45
        // are locked.
        for (int i = holder.levelsTotal + 1; i <= GameManager.maxLevelBuildIndex; i++)
        {
            Level tempLevel = new Level();

            //var values
            tempLevel.levelID = i;

            //if index is equal to the last level
            //and if last level is complete (Find finds the level at the last level index and gives its complete bool)
            //then set the first new level unlocked to true
            if (i == holder.levelsTotal + 1 && levels.Find(x => x.levelID == holder.levelsTotal).complete)
            {
                tempLevel.unlocked = true;
            }
            else
            {
                tempLevel.unlocked = false;
            }

            tempLevel.complete = false;
            // Int16.MaxValue marks no high score yet.
            tempLevel.highScore = Int16.MaxValue;

            //add to list
            levels.Add(tempLevel);
        }
        // Writing the grown level section moves the theme offset at byte 9 to the new end of the
        // levels, which is where UpdateThemeData then writes.
        UpdateLevelData();

        //read theme data and copy over
        List<ThemeManager.Theme> tempThemes = new List<ThemeManager.Theme>(holder.themes);

        //check for new themes and add them to theme list
        int notExist = ThemeManager.themes.Count - tempThemes.Count;
        // Count grows with each Add, so successive themes are taken: with 2 saved and 4 in
        // ThemeManager, themes[2] and themes[3] are appended.
        for (int i = 0; i < notExist; i++)
        {
            tempThemes.Add(ThemeManager.themes[tempThemes.Count]);
        }

        // Names are set for IDs 0 to 3 only, and each of those IDs must be present, because Find
        // returns null otherwise and setting the name throws.
        for (int i = 0; i < tempThemes.Count; i++)
        {
            switch (i)
            {
                case 0:
                    tempThemes.Find(x => x.ID == i).name = "classic";
                    break;
                case 1:
                    tempThemes.Find(x => x.ID == i).name = "neon";
                    break;
                case 2:
                    tempThemes.Find(x => x.ID == i).name = "chromatic";
                    break;
                case 3:
                    tempThemes.Find(x => x.ID == i).name = "sepia";
                    break;
            }
        }

        holder.themes = tempThemes.ToArray();
        // The saved flags go into ThemeManager's own theme objects, the ones that Progress unlocks.
        foreach (ThemeManager.Theme saved in holder.themes)
            ThemeManager.themes.Find(x => x.ID == saved.ID).unlocked = saved.unlocked;

        // UpdateThemeData reads ThemeManager.theme.ID, so the saved themeUsed must be an ID that
        // ThemeManager.themes holds.
        ThemeManager.theme = ThemeManager.themes.Find(x => x.ID == holder.themeUsed);
        // Rewriting the themes moves the stats offset at byte 11 to their new end, ready for
        // UpdateStatsData.
        UpdateThemeData();

        //stats
        StatsManager.bombsDropped = holder.bombsDropped;
        StatsManager.levelPlays = holder.levelPlays;
        UpdateStatsData();

        //write current file version to new save_data file
        FileStream stream = new FileStream(filePath, FileMode.OpenOrCreate);
        BinaryWriter writer = new BinaryWriter(stream);

        // The version is written last, at byte 5 just after the length-prefixed title, so the file
        // counts as current only once every section has been rewritten.
        writer.BaseStream.Position = 5;

        writer.Write(currentFileVersion);

        writer.Close();
        stream.Close();
    }

    public static void Read(string filePath)
    {
        if (filePath == null)//if called without a filepath string (temp)
        {
            filePath = Application.persistentDataPath + "/save_data.bomb";
        }

        // OpenOrCreate turns a missing file into an empty one, which takes the reset branch below.
        FileStream stream = new FileStream(filePath, FileMode.OpenOrCreate);

        BinaryReader reader = null;

        bool resetSaveData = false;
        bool transferSaveData = false;

        //if file exists and it has data
        if (stream != null && stream.Length > 0)
        {
            reader = new BinaryReader(stream);
            try
            {
                string bytes = string.Empty;
                // Dumps every byte in decimal to the log. This leaves the stream at its end, which
                // is why it is rewound afterwards.
                foreach (byte b in reader.ReadBytes(Convert.ToInt32(reader.BaseStream.Length)))
                {
                    bytes += " " + b;
                }
                print(bytes);
                reader.BaseStream.Position = 0;

                // The title takes bytes 0 to 4 with its length prefix, so the version is read at
                // byte 5 and the three section offsets at bytes 7, 9 and 11.
                reader.ReadString(); //reads 4 chars, skip over it

                //read file version (below is dependant on version of save_data.bomb - fileVersion)
                Int16 fileVersion = reader.ReadInt16();

                Int16 offsetToLevelData = reader.ReadInt16();
                Int16 offsetToThemeData = reader.ReadInt16();
                Int16 offsetToStatsData = reader.ReadInt16();

                //leave read if below 6
                if (fileVersion < currentFileVersion)
                {
                    // An older file is left for TransferSaveData, which runs after the stream is
                    // closed below and finds its sections through the same header bytes, so the
                    // header layout must be the same in every version.
                    transferSaveData = true;
                }
                else
                {
                    reader.BaseStream.Position = offsetToLevelData;

                    reader.ReadString();//skip text

                    //get total from levels
                    Int16 saveDataLevelsCount = reader.ReadInt16();

                    //clear levels
                    levels.Clear();
                    // levels was cleared first, so a second Read does not duplicate entries;
                    // records are read back to back, 6 bytes each.
                    for (int i = 1; i <= saveDataLevelsCount; i++)
                    {
                        Level level = new Level();

                        level.levelID = reader.ReadInt16();
                        level.unlocked = reader.ReadBoolean();
                        level.complete = reader.ReadBoolean();
                        level.highScore = reader.ReadInt16();

                        levels.Add(level);
                    }

                    //themes
                    reader.BaseStream.Position = offsetToThemeData;
                    reader.ReadString();//skip text
                    themeUsed = reader.ReadInt16();

                    Int16 themeTotal = reader.ReadInt16();
                    for (int i = 1; i <= themeTotal; i++)
                    {
                        //read theme id
                        Int16 ID = reader.ReadInt16();
                        // Saved flags are copied onto ThemeManager's existing theme objects. A
                        // saved ID that ThemeManager lacks makes Find return null, and the throw
                        // that follows is caught below and resets the file.
                        ThemeManager.Theme tempTheme = ThemeManager.themes.Find(x => x.ID == ID);

                        //get other data from found theme
                        tempTheme.unlocked = reader.ReadBoolean();
                    }

                    //stats
                    reader.BaseStream.Position = offsetToStatsData;
                    reader.ReadString();//skip text
                    StatsManager.bombsDropped = reader.ReadInt32();
                    StatsManager.levelPlays = reader.ReadInt32();

                    reader.Close();
                    stream.Close();
                }
            }
            catch (Exception e)
            {
                print(e.ToString());
                // Any failure while parsing, such as a truncated file, falls back to a fresh file.
                resetSaveData = true;
            }
            //if due to update of game, levels count doesn't match build level count then additional levels need to be added to file

            if (!resetSaveData && !transferSaveData && levels.Count != GameManager.maxLevelBuildIndex)
            {
                // Only a current file that parsed cleanly is extended; the reset and transfer
                // paths already write every level the build has.
                WriteNewLevels();
            }
        }
        else
        {
            stream.Close();
            // The reader stays null here, so neither block below runs and an empty file only gets
            // default data.
            ResetSaveData();
        }

        if (resetSaveData && reader != null && stream != null)
        {
            reader.Close();
            stream.Close();
            ResetSaveData();
        }
        // This runs after a reset as well as for an older version, so a freshly reset file is read
        // back and rewritten with this version. The reader and stream are closed first so that the
        // FileStreams TransferSaveData opens on the same path can open it.
        if ((resetSaveData || transferSaveData) && reader != null && stream != null)
        {
            reader.Close();
            stream.Close();
            TransferSaveData(filePath);
        }
    }

    //ThemeData
    //Update Theme data
    public static void UpdateThemeData()
    {
        FileStream stream = new FileStream(saveDataFilePath, FileMode.OpenOrCreate);

        BinaryWriter writer = new BinaryWriter(stream);
        BinaryReader reader = new BinaryReader(stream);

        reader.BaseStream.Position = offsetToThemesIndexPosition;
        // The Int16 at byte 9 is the theme offset. The reader and the writer share one stream, so
        // the title is written at the position this seek leaves.
        reader.BaseStream.Position = reader.ReadInt16();

        writer.Write("THEMES"); //title

        writer.BaseStream.Position = reader.BaseStream.Position;

        //write used theme
        themeUsed = ThemeManager.theme.ID;
        writer.Write(themeUsed);

        //write themes total
        Int16 themeCount = Convert.ToInt16(ThemeManager.themesTotal);
        writer.Write(themeCount);

        //write theme data
        //theme count _ record: id - unlocked
        for (Int16 i = 0; i < themeCount; i++)
        {
            ThemeManager.Theme tempTheme = ThemeManager.themes.Find(x => x.ID == i);
            writer.Write(tempTheme.ID);
            writer.Write(tempTheme.unlocked);
        }

        // The end of the themes becomes the stats offset. With an unchanged theme count the
        // section keeps its size and the offset stays the same; a larger count overwrites the
        // start of the old stats, which UpdateStatsData must then rewrite.
        Int16 currentPosition = Convert.ToInt16(writer.BaseStream.Position);

        writer.BaseStream.Position = offsetToStatsPosition;
        writer.Write(currentPosition);

        reader.Close();
        writer.Close();
        stream.Close();
    }

    public static SaveDataHolder GetThemeData(SaveDataHolder holder)
    {
        //access level data and pass it back in abstract holder.
        FileStream stream = new FileStream(saveDataFilePath, FileMode.OpenOrCreate);

        BinaryReader reader = new BinaryReader(stream);

        reader.BaseStream.Position = offsetToThemesIndexPosition;
        reader.BaseStream.Position = reader.ReadInt16();
        reader.ReadString();//skip text

        holder.themeUsed = reader.ReadInt16();

        holder.themesTotal = reader.ReadInt16();
        List<ThemeManager.Theme> tempThemes = new List<ThemeManager.Theme>();
        for (int i = 1; i <= holder.themesTotal; i++)
        {
            // Builds new Theme objects from the file, leaving ThemeManager's own objects
            // untouched.
            ThemeManager.Theme tempTheme = new ThemeManager.Theme();
            tempTheme.ID = reader.ReadInt16();
            tempTheme.unlocked = reader.ReadBoolean();
            tempThemes.Add(tempTheme);
        }

        holder.themes = tempThemes.ToArray();

        reader.Close();
        stream.Close();

        return holder;
    }

    //LevelData
    //Level data
    public static void UpdateLevelData()
    {
        FileStream stream = new FileStream(saveDataFilePath, FileMode.OpenOrCreate);
        
        BinaryWriter writer = new BinaryWriter(stream);
        BinaryReader reader = new BinaryReader(stream);

        reader.BaseStream.Position = offsetToLevelsIndexPosition;
        reader.BaseStream.Position = reader.ReadInt16();

        // Skips the length-prefixed LEVELS title, leaving the stream at the level count.
        reader.ReadString(); //reads four chars;

        // The total is rewritten too: an older file may hold fewer levels than are written here.
        writer.Write(Convert.ToInt16(GameManager.maxLevelBuildIndex));

        // Each ID from 1 to maxLevelBuildIndex needs an entry in levels; the records use the
        // 6-byte layout that GetLevelData and Read parse.
        for (int i = 1; i <= GameManager.maxLevelBuildIndex; i++)
        {
            writer.Write(Convert.ToInt16(levels.Find(x => x.levelID == i).levelID));
            writer.Write(Convert.ToByte(levels.Find(x => x.levelID == i).unlocked));
            writer.Write(Convert.ToByte(levels.Find(x => x.levelID == i).complete));
            // Convert.ToInt16 throws for a highScore above Int16.MaxValue, so high scores must
            // stay within Int16 range.
            writer.Write(Convert.ToInt16(levels.Find(x => x.levelID == i).highScore));
        }

        // With 45 levels, for example, the levels end at 13 + 7 + 2 + 45 × 6 = 292, which becomes
        // the theme offset. When the count grew, the themes there have been overwritten and need
        // UpdateThemeData next, as TransferSaveData does.
        Int16 currentPosition = Convert.ToInt16(writer.BaseStream.Position);

        writer.BaseStream.Position = offsetToThemesIndexPosition;
        writer.Write(currentPosition);

        reader.Close();
        writer.Close();
        stream.Close();
    }

    public static SaveDataHolder GetLevelData(SaveDataHolder holder)
    {
        //access level data and pass it back in abstract holder.
        FileStream stream = new FileStream(saveDataFilePath, FileMode.OpenOrCreate);

        BinaryReader reader = new BinaryReader(stream);

        reader.BaseStream.Position = offsetToLevelsIndexPosition;
        reader.BaseStream.Position = reader.ReadInt16();
        reader.ReadString();//skip text

        // The stored total, not maxLevelBuildIndex, sets how many records are read, so a file with
        // fewer levels than the build reads cleanly.
        holder.levelsTotal = reader.ReadInt16();
        List<Level> tempLevels = new List<Level>();
        for (int i = 1; i <= holder.levelsTotal; i++)
        {
            Level tempLevel = new Level();
            tempLevel.levelID = reader.ReadInt16();
            tempLevel.unlocked = reader.ReadBoolean();
            tempLevel.complete = reader.ReadBoolean();
            tempLevel.highScore = reader.ReadInt16();
            tempLevels.Add(tempLevel);
        }

        holder.levels = tempLevels.ToArray();

        reader.Close();
        stream.Close();

        return holder;
    }

    //StatsData
    //Stats
    public static void UpdateStatsData()
    {
        FileStream stream = new FileStream(saveDataFilePath, FileMode.OpenOrCreate);

        BinaryWriter writer = new BinaryWriter(stream);
        BinaryReader reader = new BinaryReader(stream);

        reader.BaseStream.Position = offsetToStatsPosition;
        reader.BaseStream.Position = reader.ReadInt16();
        // Stats are the last section and always take 14 bytes: 6 for the title and 8 for the two
        // Int32 counters. No offset follows them, so none is updated here.
        writer.Write("STATS"); //title

        //write stats
        writer.Write(StatsManager.bombsDropped);
        writer.Write(StatsManager.levelPlays);

        reader.Close();
        writer.Close();
        stream.Close();
    }

    public static SaveDataHolder GetStatsData(SaveDataHolder holder)
    {
        //access level data and pass it back in abstract holder.
        FileStream stream = new FileStream(saveDataFilePath, FileMode.OpenOrCreate);

        BinaryReader reader = new BinaryReader(stream);
        reader.BaseStream.Position = offsetToStatsPosition;
        reader.BaseStream.Position = reader.ReadInt16();
        reader.ReadString();//skip text

        holder.bombsDropped = reader.ReadInt32();
        holder.levelPlays = reader.ReadInt32();

        reader.Close();
        stream.Close();

        return holder;
    }

    /// <summary>
    /// Fixed header bytes from which each section's Int16 offset is read; as Int16 values they cap
    /// each section's start at byte 32767, and Convert.ToInt16 throws beyond that.
    /// </summary>
    static short offsetToLevelsIndexPosition = 7;
    static short offsetToThemesIndexPosition = 9;
    static short offsetToStatsPosition = 11;

    //writes missing levels at the end
    static void WriteNewLevels()
    {
        if (saveDataFilePath == null)//if called without a filepath string (temp)
        {
            saveDataFilePath = Application.persistentDataPath + "/save_data.bomb";
        }

        FileStream stream = new FileStream(saveDataFilePath, FileMode.OpenOrCreate);

        BinaryWriter writer = new BinaryWriter(stream);
        BinaryReader reader = new BinaryReader(stream);

        reader.BaseStream.Position = offsetToLevelsIndexPosition;
        reader.BaseStream.Position = reader.ReadInt16();
        reader.ReadString();//skip text

        //read offset
        Int16 currentPosition = Convert.ToInt16(reader.BaseStream.Position);

        //get current total
        int saveDataLevelsCount = reader.ReadInt16();

        // Steps over the existing 6-byte records to find where the levels end.
        for (int i = 0; i < saveDataLevelsCount; i++)
        {
            reader.ReadInt16();
            reader.ReadByte();
            reader.ReadByte();
            reader.ReadInt16();
        }

        // The themes and stats sections follow the levels; they are kept to be written back behind
        // the new records.
        Int16 endOfLevels = Convert.ToInt16(reader.BaseStream.Position);
        byte[] themesAndStats = reader.ReadBytes(Convert.ToInt32(stream.Length) - endOfLevels);

        //after read, new level id is: saveDataLevelsCount + 1;
        writer.BaseStream.Position = endOfLevels;
        // Relies on levels having been loaded by Read, because the first new level is unlocked
        // only if the level whose ID equals the saved count is complete.
        for (int i = saveDataLevelsCount + 1; i <= GameManager.maxLevelBuildIndex; i++)
        {
            Level tempLevel = new Level();

            writer.Write(Convert.ToInt16(tempLevel.levelID = i));
            if (i == saveDataLevelsCount + 1 && levels.Find(x => x.levelID == saveDataLevelsCount).complete)
            {
                writer.Write(Convert.ToByte(tempLevel.unlocked = true));
            }
            else
            {
                writer.Write(Convert.ToByte(tempLevel.unlocked = false));
            }
            writer.Write(Convert.ToByte(tempLevel.complete = false));
            writer.Write(Convert.ToInt16(tempLevel.highScore = Int16.MaxValue));

            levels.Add(tempLevel);
        }

        // Both offsets shift by the bytes inserted, 6 per new level: with 40 saved and 45 in the
        // build, five records add 30 bytes, so the theme and stats offsets each grow by 30.
        Int16 added = Convert.ToInt16(writer.BaseStream.Position - endOfLevels);
        writer.Write(themesAndStats);
        reader.BaseStream.Position = offsetToThemesIndexPosition;
        Int16 offsetToThemeData = reader.ReadInt16();
        Int16 offsetToStatsData = reader.ReadInt16();
        writer.BaseStream.Position = offsetToThemesIndexPosition;
        writer.Write(Convert.ToInt16(offsetToThemeData + added));
        writer.Write(Convert.ToInt16(offsetToStatsData + added));

        writer.BaseStream.Position = currentPosition;
        writer.Write(Convert.ToInt16(levels.Count));
        
        reader.Close();
        writer.Close();
        stream.Close();
    }

    //resets save_data.bomb file to default
    public void ResetSaveDataButton()
    {
        ResetSaveData();
    }
    public static void ResetSaveData()
    {
        if (saveDataFilePath == null)//if called without a filepath string (temp)
        {
            saveDataFilePath = Application.persistentDataPath + "/save_data.bomb";
        }

        // Deleting first matters because OpenOrCreate does not truncate, and old bytes would
        // otherwise remain past the end of the new data.
        File.Delete(saveDataFilePath);
        levels.Clear();

        FileStream stream = new FileStream(saveDataFilePath, FileMode.OpenOrCreate);

        BinaryWriter writer = new BinaryWriter(stream);
        
        // BinaryWriter writes a length byte before the text, so this title fills bytes 0 to 4 and
        // the version lands at byte 5.
        writer.Write("BOMB");

        //file data
        writer.Write(currentFileVersion);
        //offest 7 - 8 //offset levels
        //offest 9 - 10 //offset themes
        //offest 11 - 12 //offset stats

        //level offset
        Int16 offset = 13;
        writer.Write(offset);

        //theme offset
        Int16 offsetTheme = 0;
        // Zero placeholders; the real theme and stats offsets are written back once the sections
        // before them are laid out.
        writer.Write(offsetTheme);

        //stats offset
        Int16 offsetStats = 0;
        writer.Write(offsetStats);

        //level data
        writer.BaseStream.Position = offset;
        writer.Write("LEVELS");

        Int16 levelCount = Convert.ToInt16(GameManager.maxLevelBuildIndex);
        writer.Write(levelCount);

        for (int i = 1; i <= levelCount; i++)
        {
            Level level = new Level();
            writer.Write(Convert.ToInt16(level.levelID = i));
            if (i == 1)
            {
                writer.Write(Convert.ToByte(level.unlocked = true));
            }
            else
            {
                writer.Write(Convert.ToByte(level.unlocked = false));
            }
            writer.Write(Convert.ToByte(level.complete = false));
            //value outside of playable score range
            writer.Write(Convert.ToInt16(level.highScore = Int16.MaxValue));

            levels.Add(level);
        }

        // Each section's start is known only after the previous section is written, hence the seek
        // back to the header and then forward again.
        offsetTheme = Convert.ToInt16(writer.BaseStream.Position);
        writer.BaseStream.Position = offsetToThemesIndexPosition;
        writer.Write(offsetTheme);

        //theme data
        writer.BaseStream.Position = offsetTheme;
        writer.Write("THEMES");


        //set classic theme
        themeUsed = ThemeManager.classic.ID;
        writer.Write(themeUsed);

        Int16 themeCount = Convert.ToInt16(ThemeManager.themesTotal);
        writer.Write(themeCount);

        // Theme flags are reset before they are written, so the file starts with ThemeManager's
        // default unlocks, stored for IDs 0 to themeCount − 1.
        ThemeManager.ResetThemeData();
        for (int i = 1; i <= themeCount; i++)
        {
            ThemeManager.Theme tempTheme = ThemeManager.themes.Find(x => x.ID == i - 1);
            writer.Write(tempTheme.ID);
            writer.Write(tempTheme.unlocked);
        }

        offsetStats = Convert.ToInt16(writer.BaseStream.Position);
        writer.BaseStream.Position = offsetToStatsPosition;
        writer.Write(offsetStats);

        //stats
        writer.BaseStream.Position = offsetStats;
        writer.Write("STATS");
        // The counters are zeroed before they are written, so the file and StatsManager agree.
        StatsManager.ResetStats();
        writer.Write(StatsManager.bombsDropped);
        writer.Write(StatsManager.levelPlays);

        writer.Close();
        stream.Close();
    }
}
