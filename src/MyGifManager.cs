/*
 * Saves a decoded GIF to the persistent data folder as soon as it is constructed: each frame
 * becomes a PNG, and a text file stores name, id, loop count, width, height and the frame delays.
 * Files already on disk are kept, not overwritten.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.IO;
using System;
using UniGif;

[System.Serializable]
public class MyGifManager
{
    public string Name;
    public int ID;
    public List<GifTexture> MyGif;
    public int LoopCount;
    public int Width;
    public int Height;
    string Key = "_gif_";
    string TextureExtention = ".png";
    public MyGifManager(string name,int id,List<GifTexture> mygif,int loopcount,int width,int height)
    {
        Name = name;
        ID = id;
        MyGif = mygif;
        LoopCount = loopcount;
        Width = width;
        Height = height;
        // For name cat, frame 0 goes to cat_gif_0.png and the info to cat_gif_.txt.
        string SavePathPrefix = Application.persistentDataPath + "/" + Name+Key;
        int n = 0;

        string InfoText = name+ "\n"+id+"\n"+loopcount+"\n"+width+"\n"+height;
        foreach (var item in MyGif)
        {
            byte[] _bytes = item.m_texture2d.EncodeToPNG();
            if (!File.Exists(SavePathPrefix + n + TextureExtention))
            {
                File.WriteAllBytes(SavePathPrefix + n + TextureExtention, _bytes);
            }
            n++;
            // Delays follow the five header lines in frame order.
            InfoText = InfoText + "\n" + item.m_delaySec;
        }
        if (!File.Exists(SavePathPrefix + ".txt"))
        {
            File.WriteAllText(SavePathPrefix + ".txt", InfoText);
        }
    }
}
