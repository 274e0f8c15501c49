/*
 * Holds one process-wide first-in, first-out queue of PSSchedule items behind a lazily created
 * singleton. Callers get it through Instance, add with AddTaskInQueue, take with GetTaskFromQueue,
 * and may record the running item in TheScheduleInExecution.
 */
using System;
using System.Collections.Generic;
namespace PRILETOR.LWPSService
{
    public class TaskScheduleQueue
    {
        private static TaskScheduleQueue theTaskScheduleQueue = null;
        private static Object theObject = new Object();
        public Queue<PSSchedule> PSTaskScheduleQueue
        {
            get
            {
                return taskScheduleQueue;
            }
        }
        public PSSchedule TheScheduleInExecution { get; set; }
        private Queue<PSSchedule> taskScheduleQueue = new Queue<PSSchedule>();
        private TaskScheduleQueue() { }
        public static TaskScheduleQueue Instance()
        {
            try
            {
                // The outer test skips the lock once the instance exists, and the inner test stops
                // two threads that both saw null from each building an instance.
                if (theTaskScheduleQueue == null)
                {
                    lock (theObject)
                    {
                        if (theTaskScheduleQueue == null)
                        {
                            theTaskScheduleQueue = new TaskScheduleQueue();
                        }
                    }
                }
                return theTaskScheduleQueue;
            }
            catch
            {
                throw;
            }
        }
        public Boolean AddTaskInQueue(PSSchedule psSchedule)
        {
            Boolean returnValue = false;
            try
            {
                // Returns true once Enqueue succeeds; a failure throws to the caller instead of
                // returning false.
                taskScheduleQueue.Enqueue(psSchedule);
                returnValue = true;
            }
            catch
            {
                throw;
            }
            return returnValue;
        }
        public PSSchedule GetTaskFromQueue()
        {
            PSSchedule psSchedule = null;
            try
            {
                // Dequeue throws InvalidOperationException when the queue is empty, so callers
                // should check PSTaskScheduleQueue.Count first.
                psSchedule = taskScheduleQueue.Dequeue();
            }
            catch
            {
                throw;
            }
            return psSchedule;
        }
    }
}
