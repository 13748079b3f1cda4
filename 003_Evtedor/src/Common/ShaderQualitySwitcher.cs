/*
 * Selects a graphics tier from SystemInfo and applies it. GetQuality classifies the device.
 * SetupShaderQuality then logs all SystemInfo properties, sets the global shader LOD for the tier
 * and switches the Unity quality level to the matching index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.Common
{
    public static class ShaderQualitySwitcher
    {
        /// <summary>
        /// Shader LOD limit per tier; a quality value not in this table makes the indexers below
        /// throw.
        /// </summary>
        private static readonly Dictionary<ShaderQuality, ShaderQualitySettings> _settings = new Dictionary
            <ShaderQuality, ShaderQualitySettings>()
        {
            {
                ShaderQuality.Low, new ShaderQualitySettings(100)
            },
            {
                ShaderQuality.Medium, new ShaderQualitySettings(200)
            },
            {
                ShaderQuality.High, new ShaderQualitySettings(300)
            }
        };

        public static void SetupShaderQuality(ShaderQuality quality)
        {
            Debug.Log("Device quality: " + quality);
            PrintSystemInfo();

            var settings = _settings[quality];
            Shader.globalMaximumLOD = settings.Lod;

            // The quality level changes only when it differs from the target: High maps to 2,
            // Medium to 1 and Low to 0.
            if (quality == ShaderQuality.High && QualitySettings.GetQualityLevel() != 2)
            {
                QualitySettings.SetQualityLevel(2);
            }
            else if (quality == ShaderQuality.Medium && QualitySettings.GetQualityLevel() != 1)
            {
                QualitySettings.SetQualityLevel(1);
            }
            else if (quality == ShaderQuality.Low && QualitySettings.GetQualityLevel() != 0)
            {
                QualitySettings.SetQualityLevel(0);
            }
        }

        public static ShaderQualitySettings GetSetting(ShaderQuality quality)
        {
            return _settings[quality];
        }

        private static void PrintSystemInfo()
        {
            var type = typeof (SystemInfo);
            // Reads every public property of SystemInfo with a null target and adds a "name =
            // value" line for each.
            var properties = type.GetProperties();

            var info = "SystemInfo: \n";

            foreach (var p in properties)
            {
                var propName = p.Name;
                var propValue = p.GetValue(null, null);

                info += "\t" + propName + " = " + propValue + " \n";
            }

            Debug.Log(info);
        }

        public static ShaderQuality GetQuality()
        {
            // Any weak device is Low: shader level below 30, fewer than 4 cores or under 144
            // graphics memory. After this check the memory tests below always hold, so only the
            // API version decides.
            if (SystemInfo.graphicsShaderLevel < 30 || SystemInfo.processorCount < 4 ||
                SystemInfo.graphicsMemorySize < 144)
            {
                return ShaderQuality.Low;
            }
            if (SystemInfo.graphicsMemorySize >= 144 && SystemInfo.graphicsDeviceVersion.Contains("OpenGL ES 2."))
            {
                return ShaderQuality.Medium;
            }
            // For example, 4 cores, shader level 35, 512 memory and an "OpenGL ES 3.0" device give
            // High; a device reporting neither ES version falls through to Low with a warning.
            if (SystemInfo.graphicsMemorySize >= 144 && SystemInfo.graphicsDeviceVersion.Contains("OpenGL ES 3."))
            {
                return ShaderQuality.High;
            }
            Debug.LogWarning("Unsupported hardware configuration. Set Low Quality");
            return ShaderQuality.Low;
        }

        public class ShaderQualitySettings
        {
            public ShaderQualitySettings(int lod)
            {
                Lod = lod;
            }

            public int Lod { get; private set; }
        }
    }
}
