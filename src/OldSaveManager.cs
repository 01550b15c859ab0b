/*
 * Saves per-level progress in a small binary file and holds it in the static levels list. Read
 * opens the file, creating it if needed. An empty file gets default data; version 1 files and some
 * version 2 files are parsed and rewritten through Write, and version 3 files, the layout Write
 * produces, are loaded into levels. Write builds a byte buffer, overwrites the file and calls Read
 * again, so every write ends with a reload. Any failed layout check sends the file to
 * RecreateSaveFile, which writes defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class OldSaveManager : MonoBehaviour
{
    /// <summary>
    /// One 4-byte record: level ID, unlocked flag, complete flag and high score, each stored as one
    /// byte.
    /// </summary>
    public class Level
    {
        public int levelID;
        public bool unlocked;
        public bool complete;
        public int highScore;
    }

    [SerializeField] private GameManager gm;
    /// <summary>
    /// Static so Read and Write work without an instance. A version 2 Read and the default Write
    /// branch append to it, so it must be cleared before reloading; a version 3 Read refills it.
    /// </summary>
    public static List<Level> levels = new List<Level>();
    public static string bytes = string.Empty;
    /// <summary>
    /// The version byte Write always puts first, whatever fileVersion it is given.
    /// </summary>
    private static int currentFileVersion = 3;
    private int levelCount = 0;
    public static string saveDataFilePath;

    private void Awake()
    {
        // Set here for ResetSaveData; Read and Write fall back to the same path when passed null.
        saveDataFilePath = Application.persistentDataPath + "/save_data.bomb";
    }

    // For looking up level from File
    public static Level FindLevel(int levelID)
    {
        // Returns the first record with that ID, or null if none matches.
        for (var i = 0; i < levels.Count; i++)
        {
            if (levelID == levels[i].levelID)
                return levels[i];
        }

        return null;
    }

    // For writing and modifying data
    public static void Write(string filePath, int fileVersion, int saveDataLevelCount, List<Level> saveDataLevels)
    {
        if (filePath == null)
            filePath = Application.persistentDataPath + "/save_data.bomb";
        // Create truncates, so a buffer shorter than the existing file leaves none of its old bytes.
        using FileStream stream = new FileStream(filePath, FileMode.Create);
        List<byte> buffer = new List<byte>();
        // Written first, so the file's first byte is 3 even when fileVersion is 1 or 2.
        buffer.Add(Convert.ToByte(currentFileVersion));

        // fileVersion picks the source of the records, not the output layout, which is always an S
        // marker, the records and a T terminator. Versions 1–3 rewrite given levels; anything else
        // builds fresh defaults.
        switch (fileVersion)
        {
            case 1:
            case 2:
            case 3:
                buffer.Add(Convert.ToByte('S'));
                for (var i = 1; i <= saveDataLevelCount; i++)
                {
                    Level tempLevel;
                    // The static levels list wins. saveDataLevels is used only when levels is
                    // empty, and it must hold every ID from 1 to saveDataLevelCount.
                    if (levels.Count == 0)
                        tempLevel = saveDataLevels.Find(x => x.levelID == i);
                    else
                        tempLevel = levels.Find(x => x.levelID == i);

                    // Convert.ToByte throws OverflowException for values above 255, so level IDs
                    // and high scores must fit in one byte.
                    buffer.Add(Convert.ToByte(i));
                    buffer.Add(Convert.ToByte(tempLevel.unlocked));
                    buffer.Add(Convert.ToByte(tempLevel.complete));
                    buffer.Add(Convert.ToByte(tempLevel.highScore));
                }
                if (saveDataLevelCount == GameManager.maxLevelBuildIndex)
                {
                    
                }
                else if (saveDataLevelCount < GameManager.maxLevelBuildIndex)
                {
                    // Levels beyond the saved count are added, the first one unlocked and the rest
                    // locked, all incomplete with high score 255. Example: a count of 5 with
                    // maxLevelBuildIndex 8 adds record 6 (unlocked) and records 7 and 8 (locked).
                    // A count equal to or above the maximum adds none.
                    int levelNewLevelAvailable = saveDataLevelCount+1;
                    for (var i = levelNewLevelAvailable; i <= GameManager.maxLevelBuildIndex; i++)
                    {
                        if (i == levelNewLevelAvailable)
                        {
                            buffer.Add(Convert.ToByte(i));
                            buffer.Add(Convert.ToByte(true));
                            buffer.Add(Convert.ToByte(false));
                            buffer.Add(Convert.ToByte(255));
                        }
                        else
                        {
                            buffer.Add(Convert.ToByte(i));
                            buffer.Add(Convert.ToByte(false));
                            buffer.Add(Convert.ToByte(false));
                            buffer.Add(Convert.ToByte(255));
                        }
                    }
                }

                break;
            default:
                buffer.Add(Convert.ToByte('S'));
                // Default data: level 1 unlocked, every other level locked, all incomplete with
                // high score 255. Each record is also appended to levels.
                for (var i = 1; i <= GameManager.maxLevelBuildIndex; i++)
                {
                    Level level = new Level();
                    buffer.Add(Convert.ToByte(level.levelID = i));
                    if (i == 1)
                    {
                        buffer.Add(Convert.ToByte(level.unlocked = true));
                    }
                    else
                        buffer.Add(Convert.ToByte(level.unlocked = false));
                    buffer.Add(Convert.ToByte(level.complete = false));
                    buffer.Add(Convert.ToByte(level.highScore = 255));
                    levels.Add(level);
                }

                break;
        }
        buffer.Add(Convert.ToByte('T'));


        // Builds a space-separated list of the buffer's bytes and prints it to the Unity console.
        string check = string.Empty;
        foreach (byte i in buffer)
        {
            check += " " + i;
        }

        print(check);
        stream.Write(buffer.ToArray(), 0, buffer.Count);
        stream.Close();
        // Reloading makes levels reflect the file just written; after a 1–3 rewrite, Read finds
        // version 3.
        Read(filePath);
    }

    // For encrypting and decrypting data
    private static byte[] Encrypt(byte[] bytes)
    {
        // Adds 3 to each byte with wrap-around, so 254 becomes 1 and 255 becomes 2. The input
        // array itself is changed and returned.
        for (var i = 0; i < bytes.Length; i++)
        {
            if (Convert.ToInt32(bytes[i]) + 3 > 255)
                bytes[i] = Convert.ToByte((Convert.ToInt32(bytes[i]) + 3) - 256);
            else
                bytes[i] = Convert.ToByte(Convert.ToInt32(bytes[i]) + 3);
        }

        return bytes;
    }

    private static byte[] Decrypt(byte[] bytes)
    {
        // Subtracts 3 with wrap-around, undoing Encrypt, so 1 becomes 254 and 2 becomes 255.
        for (var i = 0; i < bytes.Length; i++)
        {
            if (Convert.ToInt32(bytes[i]) - 3 < 0)
                bytes[i] = Convert.ToByte(256 + (Convert.ToInt32(bytes[i]) - 3));
            else
                bytes[i] = Convert.ToByte(Convert.ToInt32(bytes[i]) - 3);
        }

        return bytes;
    }

    // Replaces an unreadable save file with fresh data
    private static void RecreateSaveFile(BinaryReader reader, FileStream stream, string filePath)
    {
        // Both are closed before Write reopens the same file with FileMode.Create. 42 is outside
        // 1–3, so Write takes its default branch, which ignores the count and level list.
        reader.Close();
        stream.Close();
        Write(filePath, 42, GameManager.maxLevelBuildIndex, null);
    }

    // Reading data from binary file
    public static void Read(string filePath)
    {
        if (filePath == null)
            filePath = Application.persistentDataPath + "/save_data.bomb";
        using FileStream stream = new FileStream(filePath, FileMode.OpenOrCreate);
        if (stream != null && stream.Length > 0)
        {
            BinaryReader reader = new BinaryReader(stream);
            List<Level> leveldata = new List<Level>();


            // The first byte is the format version and picks the parser.
            int saveDataVersion = reader.ReadByte();
            switch (saveDataVersion)
            {
                case 1:
                    // Version 1 has one more header byte, skipped here, before its 4-byte records.
                    // Example: a 34-byte file gives (34 − 2) / 4 = 8 records. Any remainder causes
                    // the file to be rebuilt.
                    reader.ReadByte();
                    int levelCount = (Convert.ToInt32(reader.BaseStream.Length) - 2) / 4;
                    if ((Convert.ToInt32(reader.BaseStream.Length) - 2) % 4 == 0)
                    {
                        for (int i = 1; i <= levelCount; i++)
                        {
                            try
                            {
                                Level tmpLevel = new Level();
                                tmpLevel.levelID = reader.ReadByte();
                                tmpLevel.unlocked = Convert.ToBoolean(reader.ReadByte());
                                tmpLevel.complete = Convert.ToBoolean(reader.ReadByte());
                                tmpLevel.highScore = reader.ReadByte();
                                leveldata.Add(tmpLevel);
                            }
                            catch (EndOfStreamException)
                            {
                                RecreateSaveFile(reader, stream, filePath);
                                return;
                            }
                        }

                        reader.Close();
                        stream.Close();
                        // Rewrites the file in version 3 layout through Write, which then rereads
                        // it.
                        Write(filePath, 1, levelCount, leveldata);
                    }
                    else
                    {
                        RecreateSaveFile(reader, stream, filePath);
                        return;
                    }

                    break;
                case 2:
                    // Version 2 has only the version byte before its records. Example: 33 bytes
                    // give (33 − 1) / 4 = 8 records.
                    if ((Convert.ToInt32(reader.BaseStream.Length) - 1) % 4 == 0)
                    {
                        // When the record count equals maxLevelBuildIndex, the records go straight
                        // into levels and the file stays version 2. Otherwise they are rewritten
                        // through Write, which appends the missing levels.
                        if (((Convert.ToInt32(reader.BaseStream.Length) - 1) / 4) == GameManager.maxLevelBuildIndex)
                        {
                            for (int i = 1; i <= GameManager.maxLevelBuildIndex; i++)
                            {
                                try
                                {
                                    Level tmpLevel = new Level();
                                    tmpLevel.levelID = reader.ReadByte();
                                    tmpLevel.unlocked = Convert.ToBoolean(reader.ReadByte());
                                    tmpLevel.complete = Convert.ToBoolean(reader.ReadByte());
                                    tmpLevel.highScore = reader.ReadByte();
                                    levels.Add(tmpLevel);
                                }
                                catch (EndOfStreamException)
                                {
                                    RecreateSaveFile(reader, stream, filePath);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            for (int i = 1; i <= ((Convert.ToInt32(reader.BaseStream.Length) - 1) / 4); i++)
                            {
                                try
                                {
                                    Level tmpLevel = new Level();
                                    tmpLevel.levelID = reader.ReadByte();
                                    tmpLevel.unlocked = Convert.ToBoolean(reader.ReadByte());
                                    tmpLevel.complete = Convert.ToBoolean(reader.ReadByte());
                                    tmpLevel.highScore = reader.ReadByte();
                                    leveldata.Add(tmpLevel);
                                }
                                catch (EndOfStreamException)
                                {
                                    RecreateSaveFile(reader, stream, filePath);
                                    return;
                                }
                            }

                            var dataLength = reader.BaseStream.Length;
                            reader.Close();
                            stream.Close();
                            Write(filePath, 2, (Convert.ToInt32(dataLength) - 1) / 4, leveldata);
                        }
                    }
                    else
                    {
                        RecreateSaveFile(reader, stream, filePath);
                        return;
                    }

                    break;
                case 3:
                    // Version 3 starts with an S marker, then 4-byte records are counted up to a T
                    // terminator or the end of a file written without one. Only a record's first
                    // byte, its level ID, is compared, so a high score of 84 ('T') ends nothing.
                    if (reader.ReadByte() == Convert.ToByte('S'))
                    {
                        int levelBytesLength = 0;
                        while (reader.BaseStream.Position < reader.BaseStream.Length && reader.ReadByte() != 'T')
                        {
                            reader.ReadBytes(3);
                            levelBytesLength += 4;
                        }
                        // Returns to just after the version byte and S marker to read the counted
                        // records in one block. Example: version, S, two records and T make 11
                        // bytes. The loop reads IDs at offsets 2 and 6, meets T at 10 and counts 8
                        // bytes.
                        reader.BaseStream.Position = 2;
                        byte[] levelBytes = reader.ReadBytes(levelBytesLength);
                        levels.Clear();
                        for (int i = 0; i < levelBytesLength; i += 4)
                        {
                            Level tmpLevel = new Level();
                            tmpLevel.levelID = levelBytes[i];
                            tmpLevel.unlocked = Convert.ToBoolean(levelBytes[i + 1]);
                            tmpLevel.complete = Convert.ToBoolean(levelBytes[i + 2]);
                            tmpLevel.highScore = levelBytes[i + 3];
                            levels.Add(tmpLevel);
                        }
                    }
                    else
                    {
                        RecreateSaveFile(reader, stream, filePath);
                        return;
                    }
                    break;
                default:
                    // An unknown version byte is treated as unreadable and replaced with defaults.
                    RecreateSaveFile(reader, stream, filePath);
                    break;
            }

            reader.Close();
            stream.Close();
        }
        else
        {
            stream.Close();
            // Same default branch as RecreateSaveFile: 42 selects it, and the count of 64 is not
            // used there.
            Write(filePath, 42, 64, null);
        }
    }

    public void ResetSaveData()
    {
        // The file is deleted and levels cleared before Read, because Read then recreates an empty
        // file and the default Write appends to levels.
        File.Delete(saveDataFilePath);
        levels.Clear();
        Read(saveDataFilePath);
    }
}
