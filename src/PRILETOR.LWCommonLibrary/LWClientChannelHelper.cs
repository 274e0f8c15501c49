using System;
using System.Collections.Generic;
using System.Windows;
using System.ServiceModel;

namespace PRILETOR.LWCommonLibrary
{
    /// <summary>
    /// this is a static class for WCF proxy (from web service reference) helper
    /// </summary>
    public static class LWClientChannelHelper
    {       
        /// <summary>
        ///creates a WCF proxy instance from a .NET interface
        /// </summary>
        /// <param name="endPointConfigurationName">the target WCF endpoint name in configuration file</param>
        public static bool CreateChannel<T>(ref T proxy, string endPointConfigurationName)
        {
            bool result = false;

            lock (syncLock)
            {               
                // Check to see if the channel is still open           
                switch (((IClientChannel)proxy).State)
                {
                    case CommunicationState.Closing:
                    case CommunicationState.Closed:
                    case CommunicationState.Faulted:
                        result = false ;
                        break;
                    case CommunicationState.Created:
                    case CommunicationState.Opening:
                    case CommunicationState.Opened:
                        result = true ;
                        break;
                }

                // Recreate the connection if it is closed.
                if (result == false)
                {
                    proxy = GetClientChannel<T>(endPointConfigurationName);
                    result = true;
                }
                
                return result;
            }
        }

        /// <summary>
        ///gets a WCF proxy instance from a .NET interface
        /// </summary>
        /// <param name="endPointConfigurationName">the target WCF endpoint name in configuration file</param>
        public static T GetClientChannel<T>(string endPointConfigurationName)
        {
            Type clientType = typeof(T);

            lock (syncLock)
            {
                ChannelFactory<T> factory = null;
                // The first call for a contract type builds the factory from the named endpoint;
                // later calls reuse it whatever name they pass.
                if (!lookup.ContainsKey(clientType))
                {
                    factory = new ChannelFactory<T>(endPointConfigurationName);
                    lookup.Add(clientType, factory);
                }
                else
                {
                    factory = (ChannelFactory<T>)lookup[clientType];
                }

                // Channels are cheap, unlike the factory, so each call gets a new one.
                T proxy = factory.CreateChannel();

                IClientChannel channel = proxy as IClientChannel;
                if (channel != null)
                {
                    // Opening here makes open failures show up in this call, not on the first
                    // service call.
                    channel.Open();
                    // A faulted channel is closed or aborted by the handler so it does not hold
                    // resources.
                    channel.Faulted += new EventHandler(LWClientChannelHelper_Faulted);
                }

                // A faulted factory is released and dropped from the cache so the next call builds
                // a new one.
                factory.Faulted += new EventHandler(factory_Faulted);

                return proxy;
            }
        }

        /// <summary>
        /// Gets a WCF proxy instance from a .NET interface for a duplex service 
        /// WITH A CUSTOM CALLBACK INSTANCE CONTEXT
        /// </summary>
        /// <param name="theCallbackInstanceContext">The callback instance context</param>
        /// <param name="endPointConfigurationName">the target WCF endpoint name in configuration file</param>
        public static T GetDuplexClientChannel<T>(InstanceContext theCallbackInstanceContext, string endPointConfigurationName)
        {
            Type clientType = typeof(T);
            DuplexChannelFactory<T> factory = null;

            // As with plain channels, the callback context given on the first call for a type
            // stays bound to the cached factory.
            if (!lookup.ContainsKey(clientType))
            {
                factory = new DuplexChannelFactory<T>(theCallbackInstanceContext, endPointConfigurationName);
                lookup.Add(clientType, factory);
            }
            else
            {
                factory = (DuplexChannelFactory<T>)lookup[clientType];
            }

            T proxy = factory.CreateChannel();

            IClientChannel channel = proxy as IClientChannel;
            if (channel != null)
            {
                channel.Open();
                channel.Faulted += new EventHandler(LWClientChannelHelper_Faulted);
            }

            factory.Faulted += new EventHandler(factory_Faulted);

            return proxy;
        }

        /// <summary>
        /// Gracefully close/abort a WCF proxy.
        /// </summary>
        /// <param name="proxy">the proxy</param>
        public static bool CloseClientChannel<T>(T proxy)
        {
            bool result = false;
            IClientChannel channel = null ;
            try
            {
                channel = proxy as IClientChannel;

                if (channel != null)
                {

                    // States are grouped so Close is only tried where it can succeed, Abort is
                    // used for Faulted, and Closing or Closed need nothing.
                    switch (channel.State)
                    {
                        case CommunicationState.Closing:
                        case CommunicationState.Closed:
                            result = true;
                            break;
                        case CommunicationState.Faulted:
                            channel.Abort();
                            if (lookup.ContainsKey(proxy.GetType()))
                            {
                                lookup.Remove(proxy.GetType());
                            }
                            result = true;
                            break;
                        case CommunicationState.Created:
                        case CommunicationState.Opening:
                        case CommunicationState.Opened:
                            channel.Close();
                            if (lookup.ContainsKey(proxy.GetType()))
                            {
                                lookup.Remove(proxy.GetType());
                            }
                            result = true;
                            break;
                    }
                }
            }
            catch
            {
                // Any throw during Close leaves the channel unusable, so it is aborted; the result
                // stays false so the caller can tell the close failed.
                if (channel != null)
                {
                    channel.Abort();
                }
            }

            return result;
        }

        /// <summary>
        /// If the channel for this cache fails
        /// close it to preserve resources
        /// </summary>
        static void factory_Faulted(object sender, EventArgs e)
        {
            ChannelFactory factory = (ChannelFactory)sender;
            try
            {
                // Close can throw on a faulted object; the catch falls back to Abort so the
                // factory is always released.
                factory.Close();
            }
            catch
            {
                factory.Abort();
            }

            // Cache removal is kept apart so a failure here cannot undo the release of the
            // factory.
            try
            {
                // remove from cache
                Type[] genArgs = factory.GetType().GetGenericArguments();
                // A ChannelFactory<T> or DuplexChannelFactory<T> has exactly one generic argument,
                // the contract type, which is the cache key used when it was added.
                if (genArgs != null && genArgs.Length == 1)
                {
                    Type clientType = genArgs[0];
                    if (lookup.ContainsKey(clientType))
                    {
                        lookup.Remove(clientType);
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// If the proxy fails to close
        /// abort it to preserve resources
        /// </summary>
        static void LWClientChannelHelper_Faulted(object sender, EventArgs e)
        {
            IClientChannel theProxy = (IClientChannel)sender;
            try
            {
                // Same close-then-abort order as for factories, so a faulted channel never stays
                // open.
                theProxy.Close();
            }
            catch
            {
                theProxy.Abort();
            }
        }       

        /// <summary>
        /// One factory per contract type T, shared by every caller; values are
        /// ChannelFactory&lt;T&gt; or DuplexChannelFactory&lt;T&gt;, and the getters cast them back
        /// by the same key.
        /// </summary>
        static Dictionary<Type, object> lookup = new Dictionary<Type, object>();
        /// <summary>
        /// Guards the factory cache.
        /// </summary>
        static object syncLock = new object();
    }
}
