using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

/// <summary>
/// What the examples show of a raster printer's bytes (PrintText --graphics, FlyPrint).
/// </summary>
static class RasterPicture
{
    /// <summary>Stacks the GS v 0 raster images in the bytes into one plain PBM picture.</summary>
    public static void Write(byte[] bytes, string path)
    {
        var rows = new List<byte[]>();
        int width = 0;
        for (int i = 0; i + 8 <= bytes.Length; i++)
        {
            if (bytes[i] != 0x1D || bytes[i + 1] != 0x76 || bytes[i + 2] != 0x30)
                continue;
            width = bytes[i + 4] + bytes[i + 5] * 256;
            int height = bytes[i + 6] + bytes[i + 7] * 256;
            for (int y = 0; y < height; y++)
                rows.Add(bytes.Skip(i + 8 + y * width).Take(width).ToArray());
            i += 8 + height * width - 1;
        }
        using var file = File.Create(path);
        var header = Encoding.ASCII.GetBytes($"P4\n{width * 8} {rows.Count}\n");
        file.Write(header);
        foreach (var row in rows)
            file.Write(row);
        Console.WriteLine($"Raster {width * 8} x {rows.Count} px written to {path}");
    }
}
