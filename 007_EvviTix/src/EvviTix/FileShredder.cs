/*
 * Securely deletes files by overwriting every byte in seven passes of fixed and random values and
 * then deleting them. It works either synchronously through Shred on one FileInfo or in the
 * background through ShredAsync on a list of paths. ShredAsync expands the paths with
 * GetFilesRecursive and runs MyTaskWorkerForShredding on a thread-pool thread through delegate
 * BeginInvoke. The worker posts ShredderProgressChangedEventArgs through an AsyncOperation after
 * each pass, and MyTaskCompletedCallback finally raises ShredderCompleted. _sync guards the
 * running flag and cancel context shared with the completion callback, while lastError and the
 * static speed estimate are written by the worker and read by callers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Remoting.Messaging;

namespace EvviTix
{
	/// <summary>
	/// An instance either wraps one file for Shred, or, from the parameterless constructor, drives
	/// the async path and creates a per-file instance for each file it shreds.
	/// </summary>
	internal class FileShredder
	{
		/// <summary>
		/// Selects the byte written by a pass: 25 for LOW_ONES, 240 for HIGH_ONES, a new random
		/// byte per position for RANDOM.
		/// </summary>
		private enum OverWriteType { LOW_ONES, HIGH_ONES, RANDOM};	
		private FileInfo file;
		private Random rand;
		/// <summary>
		/// Becomes true only after every pass in Shred succeeded and the file was deleted; once
		/// true, Shred and OverWrite return at once without touching the disk.
		/// </summary>
		private bool shredded = false;
        /// <summary>
        /// Public failure text; the worker sets it on any failed pass or exception, which blocks
        /// the directory cleanup, and the form checks it after completion to show an error.
        /// </summary>
        public string lastError = null;
        private int progressPercentageOverall = 0;
        /// <summary>
        /// Static, so every instance shares one estimate; it starts at 0.25 and is replaced by
        /// SpeedTest or by each timed pass in the worker, then feeds calculateTimeLeftSeconds.
        /// </summary>
        private static double WriteSpeedSecondsUsedPerMbWrite = 0.25;
        /// <summary>
        /// True from ShredAsync until MyTaskCompletedCallback; read and written under _sync so a
        /// second ShredAsync during a run throws.
        /// </summary>
        private bool _shredderIsRunning = false;
        private readonly object _sync = new object();
        private MyAsyncContext _myTaskContext = null;        

		public FileShredder(FileInfo file)
		{
			this.file = file;
			rand = new Random();
		}

        /// <summary>
        /// Leaves file null, so Delete, Shred and the size methods need the FileInfo constructor;
        /// this form only serves ShredAsync.
        /// </summary>
        public FileShredder()
        {            
            rand = new Random();
        }

        
		public void Delete()
		{
            file.Delete();			
		}
		
        [Obsolete]
        public void SpeedTest(string fileName)
        {
            // Opens an existing file for writing, writes 10 MB of zero bytes from offset 0, and
            // stores elapsed seconds divided by 10 as the shared speed; for example 4 s gives 0.4
            // s per MB.
            DateTime start = new DateTime();
            int megaBytesToTest = 10;

            System.IO.FileStream fs = null;
            System.IO.BinaryWriter w = null;

            fs = new System.IO.FileStream(fileName, FileMode.Open, System.IO.FileAccess.Write);
            w = new System.IO.BinaryWriter(fs);

            w.Seek(0, System.IO.SeekOrigin.Begin);
            start = DateTime.Now;

            for (int x = 0; x < (1048576 * megaBytesToTest); x++)
            {
                w.Write((byte)0);
            }
            w.Close();
            fs.Close();

            DateTime end = new DateTime();
            end = DateTime.Now;            
            WriteSpeedSecondsUsedPerMbWrite = (end - start).TotalSeconds / megaBytesToTest;
        }

		/// <summary>
		/// The passes run in a fixed order: 25, 240, random, random, 25, 240, random. OverWrite
		/// reports errors through its return value, so a file that any pass failed on is kept and
		/// Shred returns false.
		/// </summary>
		public bool Shred()
		{
			// bool &= does not short-circuit, so every later pass still runs after one fails.
			bool success = true;
			try{
				if(!shredded){
					success &= OverWrite(OverWriteType.LOW_ONES);
					success &= OverWrite(OverWriteType.HIGH_ONES);
					success &= OverWrite(OverWriteType.RANDOM);
					success &= OverWrite(OverWriteType.RANDOM);
					success &= OverWrite(OverWriteType.LOW_ONES);
					success &= OverWrite(OverWriteType.HIGH_ONES);
					success &= OverWrite(OverWriteType.RANDOM);
					if(success) file.Delete();
				}
				// A failed Shred leaves shredded false, so calling Shred again repeats all seven
				// passes.
				shredded = success;
			}
			catch(Exception ex)
			{
				success = false;
                lastError = ex.ToString();
			}
			
			return success;
		}
		
		public long sizeOfFile()
		{
			return file.Length;
		}
		
		public long sizeOfFileMB()
		{
			// Integer division truncates: a 1.5 MB file returns 1, and anything under 1 MB returns
			// 0.
			return (file.Length / 1024) / 1024;
		}
		
		/// <summary>
		/// Draws from this instance's System.Random, seeded by its constructor, so bytes differ per
		/// position but do not come from a cryptographic generator.
		/// </summary>
		private byte GetRandomByte()
		{
			byte[] buf = new byte[1];
			rand.NextBytes(buf);
			return buf[0];
		}
		
		/// <summary>
		/// Opens the existing file write-only and writes one byte per position from offset 0, so
		/// the length does not change; any exception, including a failed open, becomes false, and
		/// finally closes writer and stream either way.
		/// </summary>
		private bool OverWrite(OverWriteType type)
		{
			bool success = true;
			if(shredded){
				return success;
			}			
			byte value = 0;
			System.IO.FileStream fs = null;
			System.IO.BinaryWriter w = null;
			try
			{				
				fs = new System.IO.FileStream(file.FullName, FileMode.Open, System.IO.FileAccess.Write);
				w = new System.IO.BinaryWriter(fs);
				w.Seek(0, System.IO.SeekOrigin.Begin);
				// The bound is read from the FileInfo on every iteration through sizeOfFile, so
				// the pass covers exactly the length it reports.
				for (long i = 0; i < sizeOfFile(); i++)
				{
					// The switch sits inside the loop so RANDOM gets a fresh byte at each position
					// while the fixed types repeat their constant.
					switch(type){
						case OverWriteType.LOW_ONES:
							value = 25;
							break;
						case OverWriteType.HIGH_ONES:
							value = 240;
							break;
						case OverWriteType.RANDOM:
							value = GetRandomByte();
							break;
					}
					
					w.Write(value);
				}				
			}
			catch(Exception)
			{
				success = false;
			}
			finally
			{
				if(w != null) w.Close();
				if(fs != null) fs.Close();				
			}
			return success;
		}
        /// <summary>
        /// Calculates how much time is left
        /// </summary>
        /// <param name="totalMbToShred">MB to shred</param>
        /// <param name="sizeOfCurrentFileMb">size of file to shred</param>
        /// <param name="currentPassOfCurrentFile">current pass over file</param>
        private double calculateTimeLeftSeconds(double totalMbToShred, double sizeOfCurrentFileMb, int currentPassOfCurrentFile)
        {
            // The first argument is the MB not yet shredded including the current file, times
            // seven passes, minus the passes already done on the current file. Example: 10 MB
            // left, a 4 MB file after pass 3, speed 0.25 gives (70 − 12) × 0.25 = 14.5 seconds.
            double megaBytesTimeSeven = totalMbToShred * 7;
            megaBytesTimeSeven -= (currentPassOfCurrentFile * sizeOfCurrentFileMb);
           
            double estimatedSecondsLeft = megaBytesTimeSeven * WriteSpeedSecondsUsedPerMbWrite;
           
            return estimatedSecondsLeft;
        }

        #region AsynVersion
        /// <summary>
        /// Matches the worker's signature, so the generated BeginInvoke and EndInvoke carry the
        /// paths, the AsyncOperation, the context and the out cancelled flag.
        /// </summary>
        private delegate void ShredderWorkerDelegate(string[] files, AsyncOperation async, MyAsyncContext asyncContext, out bool cancelled);


        /// <summary>
        /// Task to shred files
        /// </summary>
        /// <param name="async">Async.</param>
        private void MyTaskWorkerForShredding(string[] paths, AsyncOperation async, MyAsyncContext asyncContext, out bool cancelled)
        {
            // Makes two passes over the expanded file list: first it sums sizes so overall percent
            // and time left have a total, then it shreds each file with seven OverWrite calls,
            // posting progress after each. Cancellation is polled only between files, never during
            // a pass, and a cancelled run returns before directory cleanup.
            cancelled = false;
            List<String> files = GetFilesRecursive(paths);

            double totalMbToShred = 0;
            double totalMbShredded = 0;
            double megaBytesLeftToShred = 0;

             // Get size of files
            try
            {
                foreach (string file in files)
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(file);

                    // Kept as a double so small files count fractionally, for example 512 KB
                    // becomes 0.5 MB.
                    double fileSizeMb = fileInfo.Length;
                    fileSizeMb /= 1024;
                    fileSizeMb /= 1024;

                    totalMbToShred += fileSizeMb;

                    // cancel job
                    if (asyncContext.IsCancelling)
                    {
                        cancelled = true;
                        return;
                    }
                }

                megaBytesLeftToShred = totalMbToShred;

                // shred files
                foreach (string file in files)
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(file);

                    double fileSizeMb = fileInfo.Length;
                    fileSizeMb /= 1024;
                    fileSizeMb /= 1024;
                    
                    // GENERAL PROGRESS
                    // compute percentage absoluteSizeMb/totalMb*100
                    progressPercentageOverall = (int)((100 * (totalMbShredded / totalMbToShred)));

                    // CALCULATE TIME LEFT TO FINISH
                    double estimatedSecondsLeft = calculateTimeLeftSeconds(megaBytesLeftToShred, fileSizeMb, 0);
                    
                    // LOW ONES
                    ShredderProgressChangedEventArgs args = new ShredderProgressChangedEventArgs(progressPercentageOverall, -1, file, WriteSpeedSecondsUsedPerMbWrite, estimatedSecondsLeft, null);
                    // The first event for a file carries -1 as the per-file percentage; later
                    // events carry 14, 28, 42, 56, 70, 84 and 100 after passes one to seven.
                    async.Post(delegate(object e) { OnShredderProgressChanged((ShredderProgressChangedEventArgs)e); }, args);

                    // A fresh instance has shredded false, so every OverWrite call really writes;
                    // the outer instance's state stays untouched.
                    FileShredder fileShredder = new FileShredder(fileInfo);
                    // Any failed pass clears this so the file is kept, but the remaining passes
                    // still run on it.
                    bool deleteAtEnd = true;

                    DateTime started = new DateTime();
                    started = DateTime.Now;

                    if (!fileShredder.OverWrite(OverWriteType.LOW_ONES))
                    {
                        lastError = "Cant shred file: " + fileInfo.FullName;
                        deleteAtEnd = false;
                    }
                    DateTime finished = new DateTime();
                    finished = DateTime.Now;

                    // Seconds per MB, from the file's size in MB as a fraction, so files under
                    // 1 MB give a finite speed too.
                    WriteSpeedSecondsUsedPerMbWrite = (finished - started).TotalSeconds / fileSizeMb;

                    // The pass argument equals the passes finished on this file, so after pass 7
                    // the estimate covers only the other remaining MB.
                    estimatedSecondsLeft = calculateTimeLeftSeconds(megaBytesLeftToShred, fileSizeMb, 1);
                    args = new ShredderProgressChangedEventArgs(progressPercentageOverall, 14, file, WriteSpeedSecondsUsedPerMbWrite, estimatedSecondsLeft, null);
                    async.Post(delegate(object e) { OnShredderProgressChanged((ShredderProgressChangedEventArgs)e); }, args);

                    // HIGH ONES
                    started = DateTime.Now;
                    if (!fileShredder.OverWrite(OverWriteType.HIGH_ONES))
                    {
                        lastError = "Cant shred file: " + fileInfo.FullName;
                        deleteAtEnd = false;
                    }
                    finished = DateTime.Now;

                    WriteSpeedSecondsUsedPerMbWrite = (finished - started).TotalSeconds / fileSizeMb;

                    estimatedSecondsLeft = calculateTimeLeftSeconds(megaBytesLeftToShred, fileSizeMb, 2);
                    args = new ShredderProgressChangedEventArgs(progressPercentageOverall, 28, file, WriteSpeedSecondsUsedPerMbWrite, estimatedSecondsLeft, null);
                    async.Post(delegate(object e) { OnShredderProgressChanged((ShredderProgressChangedEventArgs)e); }, args);

                    // RANDOM FIRST
                    started = DateTime.Now;
                    if (!fileShredder.OverWrite(OverWriteType.RANDOM))
                    {
                        lastError = "Cant shred file: " + fileInfo.FullName;
                        deleteAtEnd = false;
                    }
                    finished = DateTime.Now;

                    WriteSpeedSecondsUsedPerMbWrite = (finished - started).TotalSeconds / fileSizeMb;

                    estimatedSecondsLeft = calculateTimeLeftSeconds(megaBytesLeftToShred, fileSizeMb, 3);
                    args = new ShredderProgressChangedEventArgs(progressPercentageOverall, 42, file, WriteSpeedSecondsUsedPerMbWrite, estimatedSecondsLeft, null);
                    async.Post(delegate(object e) { OnShredderProgressChanged((ShredderProgressChangedEventArgs)e); }, args);

                    // RANDOM SECOND
                    started = DateTime.Now;
                    if (!fileShredder.OverWrite(OverWriteType.RANDOM))
                    {
                        lastError = "Cant shred file: " + fileInfo.FullName;
                        deleteAtEnd = false;
                    }
                    finished = DateTime.Now;

                    WriteSpeedSecondsUsedPerMbWrite = (finished - started).TotalSeconds / fileSizeMb;

                    estimatedSecondsLeft = calculateTimeLeftSeconds(megaBytesLeftToShred, fileSizeMb, 4);
                    args = new ShredderProgressChangedEventArgs(progressPercentageOverall, 56, file, WriteSpeedSecondsUsedPerMbWrite, estimatedSecondsLeft, null);
                    async.Post(delegate(object e) { OnShredderProgressChanged((ShredderProgressChangedEventArgs)e); }, args);

                    // LOW ONES
                    started = DateTime.Now;
                    if (!fileShredder.OverWrite(OverWriteType.LOW_ONES))
                    {
                        lastError = "Cant shred file: " + fileInfo.FullName;
                        deleteAtEnd = false;
                    }
                    finished = DateTime.Now;

                    WriteSpeedSecondsUsedPerMbWrite = (finished - started).TotalSeconds / fileSizeMb;

                    estimatedSecondsLeft = calculateTimeLeftSeconds(megaBytesLeftToShred, fileSizeMb, 5);
                    args = new ShredderProgressChangedEventArgs(progressPercentageOverall, 70, file, WriteSpeedSecondsUsedPerMbWrite, estimatedSecondsLeft, null);
                    async.Post(delegate(object e) { OnShredderProgressChanged((ShredderProgressChangedEventArgs)e); }, args);

                    // HIGH ONES
                    started = DateTime.Now;
                    if (!fileShredder.OverWrite(OverWriteType.HIGH_ONES))
                    {
                        lastError = "Cant shred file: " + fileInfo.FullName;
                        deleteAtEnd = false;
                    }
                    finished = DateTime.Now;

                    WriteSpeedSecondsUsedPerMbWrite = (finished - started).TotalSeconds / fileSizeMb;

                    estimatedSecondsLeft = calculateTimeLeftSeconds(megaBytesLeftToShred, fileSizeMb, 6);
                    args = new ShredderProgressChangedEventArgs(progressPercentageOverall, 84, file, WriteSpeedSecondsUsedPerMbWrite, estimatedSecondsLeft, null);
                    async.Post(delegate(object e) { OnShredderProgressChanged((ShredderProgressChangedEventArgs)e); }, args);

                    // RANDOM
                    started = DateTime.Now;
                    if (!fileShredder.OverWrite(OverWriteType.RANDOM))
                    {
                        lastError = "Cant shred file: " + fileInfo.FullName;
                        deleteAtEnd = false;
                    }
                    finished = DateTime.Now;

                    WriteSpeedSecondsUsedPerMbWrite = (finished - started).TotalSeconds / fileSizeMb;

                    estimatedSecondsLeft = calculateTimeLeftSeconds(megaBytesLeftToShred, fileSizeMb, 7);
                    args = new ShredderProgressChangedEventArgs(progressPercentageOverall, 100, file, WriteSpeedSecondsUsedPerMbWrite, estimatedSecondsLeft, null);
                    async.Post(delegate(object e) { OnShredderProgressChanged((ShredderProgressChangedEventArgs)e); }, args);

                    // The file is deleted only if all seven passes succeeded.
                    if (deleteAtEnd)
                    {
                        fileShredder.Delete();
                    }

                    // Updated after the file so the next file's estimate no longer includes it.
                    totalMbShredded += fileSizeMb;
                    megaBytesLeftToShred = totalMbToShred - totalMbShredded;

                    // cancel job
                    if (asyncContext.IsCancelling)
                    {
                        cancelled = true;
                        return;
                    }
                }

                // if no error, cleanup dirs
                if (lastError == null)
                {
                    // Paths that are directories are deleted recursively, with whatever they still
                    // contain, only while lastError is null.
                    foreach (String dir in paths)
                    {
                        if (File.Exists(dir) == false && Directory.Exists(dir) == true)
                        {
                            Directory.Delete(dir, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole run here; completion is still raised with cancelled
                // false and no Error, so callers learn of it only through lastError.
                lastError = ex.ToString();
            }
        }

        public event EventHandler<ShredderProgressChangedEventArgs> ShredderProgressChanged;

        /// <summary>
        /// Reached through async.Post, so handlers run on the context captured when ShredAsync
        /// created the AsyncOperation.
        /// </summary>
        protected virtual void OnShredderProgressChanged(ShredderProgressChangedEventArgs e)
        {
            if (ShredderProgressChanged != null)
                ShredderProgressChanged(this, e);
        }

        public bool IsBusy
        {
            get { return _shredderIsRunning; }
        }

        public void ShredAsync(String[] files)
        {
            ShredderWorkerDelegate workerDelegate = new ShredderWorkerDelegate(MyTaskWorkerForShredding);
            AsyncCallback completedCallback = new AsyncCallback(MyTaskCompletedCallback);

            // The completion callback takes the same lock to clear the flag, so setting it inside
            // the lock means a worker that finishes instantly still cannot clear it before it is
            // set.
            lock (_sync)
            {
                if (_shredderIsRunning)
                {
                    throw new InvalidOperationException("The control is currently busy.");
                }

                // Captures the calling thread's SynchronizationContext; called from a UI thread,
                // every progress and completion event is raised on that thread.
                AsyncOperation async = AsyncOperationManager.CreateOperation(null);

                // Create an object to pass data to the asynchronous routine 
                // that affects the properties of the control. 
                MyAsyncContext context = new MyAsyncContext();

                // The worker does not fill this local; the real cancelled value comes back through
                // EndInvoke in the completion callback.
                bool cancelled;

                // Asynchronously invoke the worker method. 
                workerDelegate.BeginInvoke(files, async, context, out cancelled, completedCallback, async);

                // Mark the shredder as in use. 
                _shredderIsRunning = true;

                // Save the context so it can be canceled. 
                _myTaskContext = context;
            }
        }

        public event AsyncCompletedEventHandler ShredderCompleted;

        protected virtual void OnShredderCompleted(AsyncCompletedEventArgs e)
        {
            if (ShredderCompleted != null)
            {
                ShredderCompleted(this, e);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread after the worker returns, then hands the result back to the
        /// captured context.
        /// </summary>
        private void MyTaskCompletedCallback(IAsyncResult ar)
        {
            // Get the delegate.
            ShredderWorkerDelegate workerDelegate = (ShredderWorkerDelegate)((AsyncResult)ar).AsyncDelegate;

            // Retrieve the AsyncOperation instance from the AsyncState property of asyncResult.
            AsyncOperation async = (AsyncOperation)ar.AsyncState;

            // EndInvoke must be called to end the delegate call and to read the worker's out
            // cancelled value.
            bool cancelled;

            // Finish the asynchronous operation.
            workerDelegate.EndInvoke(out cancelled, ar);

            // Mark the component as available. 
            lock (_sync)
            {
                // Cleared before completion is posted, so a ShredderCompleted handler can start
                // another ShredAsync without hitting the busy exception.
                _shredderIsRunning = false;
                _myTaskContext = null;
            }


            // Package the results of the operation in an AsyncCompletedEventArgs.
            AsyncCompletedEventArgs eventArgs = new AsyncCompletedEventArgs(null, cancelled, null);

            // End the task on the UI thread.
            async.PostOperationCompleted(delegate(object e) { OnShredderCompleted((AsyncCompletedEventArgs)e); }, eventArgs);
        }

        /// <summary>
        /// Only flags the current context; the worker notices between files, so shredding of the
        /// current file continues after this returns, and nothing happens when no run is active.
        /// </summary>
        public void CancelAsync()
        {
            lock (_sync)
            {
                if (_myTaskContext != null)
                {
                    _myTaskContext.Cancel();
                }
            }
        }

        #endregion

        #region Static Methods
        /// <summary>
        /// Walks directories with an explicit stack instead of recursion: each file path is added
        /// as is, a directory adds its files and pushes its subdirectories. Paths that exist as
        /// neither are ignored, any exception such as denied access silently skips that path, a
        /// file reached twice is listed twice, and output order does not follow input order.
        /// </summary>
        public static List<String> GetFilesRecursive(String[] paths)
        {
            List<string> list = new List<string>();

            Stack<string> stack = new Stack<string>();
            foreach (string path in paths) stack.Push(path);

            while (stack.Count > 0)
            {
                string path = stack.Pop();
                try
                {
                    if (File.Exists(path))
                    {
                        list.Add(path);
                    }
                    else if (Directory.Exists(path))
                    {
                        list.AddRange(Directory.GetFiles(path, "*.*"));

                        foreach (string directory in Directory.GetDirectories(path))
                        {
                            stack.Push(directory);
                        }
                    }
                }
                catch
                {
                }
            }
            return list;            
        }
        #endregion
    }
}
