/*
 * Loads a level's raw bytes from the Resources asset "level" plus its number and reads them as a
 * 100 by 100 grid of tile bytes; Awake loads level 1 and logs two tiles.
 */
using UnityEngine;

public class TestLevelData : MonoBehaviour
{
    #region Fields



    private byte[] _data;
    private int _rows;
    private int _columns;
    
    /// <summary>
    /// A value of -1 means no level is loaded.
    /// </summary>
    private int _level = -1;

    #endregion

    #region Properties
    public bool IsLevelLoaded
    {
        get { return _level != -1; }
    }

    public int CurrentLevel
    {
        get { return _level; }
    }
    public int Rows
    {
        get { return _rows; }
    }
    public int Columns
    {
        get { return _columns; }
    }

    #endregion

    public byte GetTile(int row, int column)
    {
        // Row-major lookup: with 100 columns, tile (2, 5) reads byte 205.
        return this._data[(row*this._columns) + column];
    }

    public void LoadLevel(int number)
    {
        TextAsset txt = Resources.Load("level"+number) as TextAsset;
        // A missing asset clears the level number but keeps the earlier data and size.
        if (txt == null)
        {
            this._level = -1;
            return;
        }
        this._level = number;
        this._data = txt.bytes;
        this._rows = 100;
        this._columns = 100;
            
        Resources.UnloadAsset(txt);
    }

    private void Awake()
    {
        this.LoadLevel(1);
        Globals.DebuggerLog(GetTile(0, 0));
        Globals.DebuggerLog(GetTile(0, 3));
    }
}
