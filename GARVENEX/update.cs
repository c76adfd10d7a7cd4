using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace GARVENEX
{
    /// <summary>
    /// 自动升级
    /// </summary>
    public class update
    {
        /// <summary>
        /// 读取升级描述文件，每行一项：[0]名称 [1]版本号 [2]发布日期 [3]升级包地址 [4]升级说明；读取失败返回null
        /// </summary>
        /// <param name="url">升级URL地址</param>
        /// <param name="descFile">升级描述文件名</param>
        /// <param name="localPath">升级文件保存的本地存储位置</param>
        /// <param name="isTip">是否提示</param>
        public static List<string> getUpdateInfo(string url, string descFile, string localPath, int isTip)
        {
            try
            {
                string text;
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    text = wc.DownloadString(url.TrimEnd('/') + descFile);
                }
                Directory.CreateDirectory(localPath);
                File.WriteAllText(Path.Combine(localPath, descFile.TrimStart('/')), text, Encoding.UTF8);

                List<string> items = new List<string>();
                foreach (string line in Regex.Replace(text, "<[^>]*>", "\n").Split('\n'))
                {
                    if (line.Trim().Length > 0)
                    {
                        items.Add(line.Trim());
                    }
                }
                if (items.Count < 5)
                {
                    return null;
                }
                items[3] = new Uri(new Uri(url.TrimEnd('/') + "/"), items[3]).ToString();
                return items;
            }
            catch
            {
                if (isTip == 1)
                {
                    CommonFunction.Logger.Info("检查升级失败：" + url);
                }
                return null;
            }
        }

        /// <summary>
        /// 下载升级包，解压后覆盖到程序目录，再以 --参数名:版本号 重新启动
        /// </summary>
        /// <param name="packageUrl">升级包地址</param>
        /// <param name="description">升级说明</param>
        /// <param name="restartCmd">重新启动的命令</param>
        /// <param name="tempName">解压的临时目录名</param>
        /// <param name="zipPath">升级包保存路径</param>
        /// <param name="argName">启动参数名</param>
        /// <param name="targetFile">程序目录下的主文件</param>
        /// <param name="version">新版本号</param>
        public static void installUpdateRestart(string packageUrl, string description, string restartCmd, string tempName, string zipPath, string argName, string targetFile, string version)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(zipPath));
            using (WebClient wc = new WebClient())
            {
                wc.DownloadFile(packageUrl, zipPath);
            }
            string tempDir = Path.Combine(Path.GetDirectoryName(zipPath), tempName);
            if (Directory.Exists(tempDir))
            {
                Directory.Delete(tempDir, true);
            }
            ZipFile.ExtractToDirectory(zipPath, tempDir);
            string appDir = Path.GetDirectoryName(targetFile);
            foreach (string file in Directory.GetFiles(tempDir, "*", SearchOption.AllDirectories))
            {
                string dest = Path.Combine(appDir, file.Substring(tempDir.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(dest));
                File.Copy(file, dest, true);
            }

            string cmd = restartCmd.Trim();
            int space = cmd.IndexOf(' ');
            ProcessStartInfo psi = new ProcessStartInfo(space < 0 ? cmd : cmd.Substring(0, space));
            psi.Arguments = (space < 0 ? "" : cmd.Substring(space + 1) + " ") + "--" + argName + ":" + version;
            psi.UseShellExecute = false;
            Process.Start(psi);
        }
    }
}
