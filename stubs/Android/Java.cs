// Stand-in for Mono.Android (Java.Lang, Java.IO, Java.Nio.Channels, Java.Interop): the Java objects,
// threads, files and streams the app uses; files and streams do real work in the device folder.
using System;
using System.IO;
using System.Text;

namespace Java.Lang
{
    public interface ICharSequence
    {
        string ToString();
    }

    public interface IRunnable
    {
        void Run();
    }

    public class Object : IDisposable
    {
        public Object()
        {
        }

        protected Object(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
        {
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public sealed class String : Object, ICharSequence
    {
        private readonly string value;

        public String(string value)
        {
            this.value = value ?? string.Empty;
        }

        public override string ToString()
        {
            return value;
        }
    }

    public class Throwable : System.Exception
    {
        public Throwable(string message) : base(message)
        {
        }

        public Throwable(string message, System.Exception inner) : base(message, inner)
        {
        }
    }

    public class Runnable : Object, IRunnable
    {
        private readonly Action action;

        public Runnable(Action action)
        {
            this.action = action;
        }

        public void Run()
        {
            action();
        }
    }

    /// <summary>A Java thread: a background .NET thread running the runnable.</summary>
    public class Thread : Object
    {
        private readonly System.Threading.Thread thread;

        public Thread(IRunnable runnable)
        {
            thread = new System.Threading.Thread(() => runnable.Run()) { IsBackground = true };
        }

        public void Start()
        {
            thread.Start();
        }

        public static void Sleep(long millis)
        {
            System.Threading.Thread.Sleep((int)millis);
        }
    }
}

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public class ExportAttribute : Attribute
    {
        public ExportAttribute()
        {
        }
    }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Throwable
    {
        public IOException(string message) : base(message)
        {
        }

        public IOException(string message, System.Exception inner) : base(message, inner)
        {
        }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message)
        {
        }

        public FileNotFoundException(string message, System.Exception inner) : base(message, inner)
        {
        }
    }

    /// <summary>A path on the phone, which is a path in the device folder.</summary>
    public class File : Java.Lang.Object
    {
        public static readonly string Separator = System.IO.Path.DirectorySeparatorChar.ToString();

        public File(string path)
        {
            Path = path;
        }

        public File(File parent, string child)
        {
            Path = System.IO.Path.Combine(parent.Path, child);
        }

        public string Path { get; }

        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public bool Exists()
        {
            return System.IO.File.Exists(Path) || Directory.Exists(Path);
        }

        public bool Mkdirs()
        {
            if (Exists())
            {
                return false;
            }
            Directory.CreateDirectory(Path);
            return true;
        }

        public bool Delete()
        {
            if (System.IO.File.Exists(Path))
            {
                System.IO.File.Delete(Path);
                return true;
            }
            if (Directory.Exists(Path) && Directory.GetFileSystemEntries(Path).Length == 0)
            {
                Directory.Delete(Path);
                return true;
            }
            return false;
        }

        public bool CanWrite()
        {
            // Android's File.canWrite also asks whether the app may write the path; this stub
            // answers true for any path that exists.
            return Exists();
        }

        public bool SetReadable(bool readable, bool ownerOnly)
        {
            // Both arguments are ignored and no permission bit changes. Android's File.setReadable
            // sets the read permission, for the owner only or for everyone.
            return Exists();
        }

        public override string ToString()
        {
            return Path;
        }
    }

    /// <summary>An open file's handle, as a content resolver hands it out; here it names the file.</summary>
    public sealed class FileDescriptor : Java.Lang.Object
    {
        internal FileDescriptor(string path)
        {
            FilePath = path;
        }

        internal string FilePath { get; }
    }

    public class FileInputStream : Java.Lang.Object
    {
        private readonly FileStream stream;

        public FileInputStream(File file)
        {
            stream = FileStreams.Open(file.Path, FileMode.Open, FileAccess.Read);
        }

        public Java.Nio.Channels.FileChannel Channel => new Java.Nio.Channels.FileChannel(stream);

        protected override void Dispose(bool disposing)
        {
            stream.Dispose();
        }
    }

    public class FileOutputStream : Java.Lang.Object
    {
        private readonly FileStream stream;

        public FileOutputStream(File file)
        {
            stream = FileStreams.Open(file.Path, FileMode.Create, FileAccess.Write);
        }

        public Java.Nio.Channels.FileChannel Channel => new Java.Nio.Channels.FileChannel(stream);

        public void Write(byte[] buffer)
        {
            try
            {
                stream.Write(buffer, 0, buffer.Length);
            }
            catch (System.IO.IOException e)
            {
                throw new IOException(e.Message, e);
            }
        }

        public void Flush()
        {
            stream.Flush();
        }

        public void Close()
        {
            stream.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            stream.Dispose();
        }
    }

    public abstract class Reader : Java.Lang.Object
    {
        internal abstract TextReader Text { get; }

        public virtual void Close()
        {
            Text.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            Close();
        }
    }

    public class FileReader : Reader
    {
        private readonly StreamReader reader;

        public FileReader(FileDescriptor fd)
        {
            reader = new StreamReader(FileStreams.Open(fd.FilePath, FileMode.Open, FileAccess.Read), Encoding.UTF8);
        }

        internal override TextReader Text => reader;
    }

    public class BufferedReader : Reader
    {
        private readonly Reader inner;

        public BufferedReader(Reader reader)
        {
            inner = reader;
        }

        internal override TextReader Text => inner.Text;

        public string ReadLine()
        {
            return inner.Text.ReadLine();
        }
    }

    internal static class FileStreams
    {
        internal static FileStream Open(string path, FileMode mode, FileAccess access)
        {
            try
            {
                return new FileStream(path, mode, access, FileShare.ReadWrite);
            }
            catch (System.IO.FileNotFoundException e)
            {
                throw new FileNotFoundException(path + " (No such file or directory)", e);
            }
            catch (DirectoryNotFoundException e)
            {
                throw new FileNotFoundException(path + " (No such file or directory)", e);
            }
            catch (UnauthorizedAccessException e)
            {
                throw new FileNotFoundException(path + " (Permission denied)", e);
            }
        }
    }
}

namespace Java.Nio.Channels
{
    public interface IReadableByteChannel
    {
    }

    /// <summary>A channel over an open file stream.</summary>
    public class FileChannel : Java.Lang.Object, IReadableByteChannel
    {
        private readonly Stream stream;

        internal FileChannel(Stream stream)
        {
            this.stream = stream;
        }

        public long Size()
        {
            return stream.Length;
        }

        public long TransferFrom(IReadableByteChannel src, long position, long count)
        {
            // Any source other than a FileChannel throws InvalidCastException here. Android
            // accepts any readable byte channel.
            var source = ((FileChannel)src).stream;
            // This moves the destination stream's position to the write position and leaves it
            // after the last byte written. Android's transferFrom does not change this channel's
            // position. Android also transfers nothing when the position lies past the end of the
            // file, whereas this stub writes there anyway.
            stream.Position = position;
            var buffer = new byte[81920];
            long done = 0;
            while (done < count)
            {
                int read = source.Read(buffer, 0, (int)Math.Min(buffer.Length, count - done));
                if (read <= 0)
                {
                    break;
                }
                stream.Write(buffer, 0, read);
                done += read;
            }
            stream.Flush();
            return done;
        }

        public void Close()
        {
            stream.Dispose();
        }
    }
}
