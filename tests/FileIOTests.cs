/*
 * Checks FileIO against real temp files: reading returns the whole text, and writing returns true
 * and stores the text. Empty arguments throw, and a missing folder yields false.
 */
using System;
using System.IO;
using Xunit;

namespace dstlbxfunctions.Tests
{
    public class FileIOTests
    {
        [Fact]
        public void ReadFileGivesText()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "hello\nworld");
            Assert.Equal("hello\nworld", FileIO.ReadFile(path));
            // An empty path yields empty text rather than an exception.
            Assert.Equal(string.Empty, FileIO.ReadFile(""));
            File.Delete(path);
        }

        [Fact]
        public void WriteFileWritesText()
        {
            string path = Path.GetTempFileName();
            Assert.True(FileIO.WriteFile("some text", path));
            Assert.Equal("some text", File.ReadAllText(path));
            File.Delete(path);
        }

        [Fact]
        public void WriteFileRejectsEmptyArgumentsAndReportsFailure()
        {
            Assert.Throws<ArgumentException>(() => FileIO.WriteFile("", "x.txt"));
            Assert.Throws<ArgumentException>(() => FileIO.WriteFile("text", ""));
            // A fresh random folder name makes sure the directory is absent, so the write must
            // fail.
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "x.txt");
            Assert.False(FileIO.WriteFile("text", missing));
        }
    }
}
