/*
 * Sets up logging, the plugin context, the view session and the main logic when the host creates
 * the plugin, and tears them down again when the host disposes it. The constructor configures
 * Serilog first, then initializes the plugin context and view session, then hands the shared
 * subscription stack to Main.Run to fill. Dispose stops Main, disposes the stacked subscriptions
 * last-in first-out, shuts the view session down, and flushes the logger last. A failure during
 * startup is logged to the host log and swallowed, so the plugin stays loaded with whatever had
 * been set up before the exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Awesome.Iiko.ViewSession;
using Plugin.Ixtano;
using Plugin.Extension;
using Resto.Front.Api;
using Resto.Front.Api.Attributes;
using Serilog;
using Serilog.Events;
using PluginContext = Resto.Front.Api.PluginContext;

namespace Plugin
{
    [PluginLicenseModuleId(21016318)]
    public sealed class EntryPoint : IFrontPlugin
    {
        /// <summary>
        /// Filled by Main.Run and emptied by Dispose; a stack means subscriptions are released in
        /// reverse order of registration.
        /// </summary>
        private readonly Stack<IDisposable> subscriptions;

        public EntryPoint()
        {
            this.subscriptions = new Stack<IDisposable>();
            
            try
            {
                // Runs first so that the Log calls made by the later steps already reach the
                // configured sinks.
                this.InitializeComponents();
                ViewSession.Initialize();
                Main.Run(subscriptions);
                // Logged at Warning so it meets MinimumEventLevel below and is sent to Sentry as
                // an event, not only kept as a breadcrumb.
                Log.Warning("Start project:{ProjectName}, version:{ReleaseVersion}, env:{ReleaseType}",
                    Consts.ProjectName,
                    Consts.ReleaseVersion,
                    Consts.ReleaseType
                );
            }
            catch (Exception e)
            {
                // Uses the host log, since Serilog may not be configured if the failure happened
                // during logger setup.
                PluginContext.Log.Error(e.Message, e);
            }
        }

        private void InitializeComponents()
        {
            InitializeLogger();
            Ixtano.PluginContext.Initialize();
        }

        private static void InitializeLogger()
        {
            Log.Logger = new LoggerConfiguration()
                .Enrich
                    .WithProperty("ProjectName", Consts.ProjectName)
                    .Enrich.WithProperty("SourceName", Consts.SourceName)
                    .Enrich.WithProperty("ReleaseVersion", Consts.ReleaseVersion)
                    .Enrich.WithProperty("ReleaseType", Consts.ReleaseType)
                .WriteTo.Sentry(item =>
                {
                    item.Dsn = @"https://00000000000000000000000000000000@sentry.example/1";
                    item.SendDefaultPii = true;
                    item.StackTraceMode = Sentry.StackTraceMode.Enhanced;
                    // Information and higher entries are kept as breadcrumbs, up to 300, and are
                    // attached to the next event of Warning or higher.
                    item.MaxBreadcrumbs = 300;
                    item.Environment = Consts.ReleaseType;
                    item.Release = Consts.ReleaseVersion;
                    item.MinimumBreadcrumbLevel = LogEventLevel.Information;
                    item.MinimumEventLevel = LogEventLevel.Warning;

                    item.DefaultTags.Add("ProjectName", Consts.ProjectName);
                    item.DefaultTags.Add("SourceName", Consts.SourceName);
                    item.DefaultTags.Add("ReleaseVersion", Consts.ReleaseVersion);
                    item.DefaultTags.Add("ReleaseType", Consts.ReleaseType);
                    
                    // Queries the host for terminal and restaurant; if that throws, logger
                    // creation fails and the constructor's catch handles it.
                    AddIikoTags(item);
                })
                .WriteTo.IikoSink()
                .CreateLogger();
        }

        private static void AddIikoTags(Sentry.Serilog.SentrySerilogOptions item)
        {
            var terminal = PluginContext.Operations.GetHostTerminal();
            item.DefaultTags.Add("TerminalId", terminal.Id.ToString());
            item.DefaultTags.Add("TerminalName", terminal.Name);
            
            var restaurant = PluginContext.Operations.GetHostRestaurant();
            item.DefaultTags.Add("RestaurantName", restaurant.Name);
            item.DefaultTags.Add("DepartmentCode", restaurant.DepartmentCode);
        }
        
        public void Dispose()
        {
            try
            {
                // A released COM object is ignored so that the rest of teardown still runs.
                Main.Stop();
            }
            catch (InvalidComObjectException)
            {
                // ignored
            }
            catch (Exception ex)
            {
                PluginContext.Log.Error(ex.Message, ex);
            }

            while (this.subscriptions.Any())
            {
                try
                {
                    // Each pop has its own try, so one failing Dispose does not leave the
                    // remaining subscriptions undisposed.
                    this.subscriptions.Pop().Dispose();
                }
                catch (InvalidComObjectException)
                {
                    // ignored
                }
                catch (Exception ex)
                {
                    PluginContext.Log.Error(ex.Message, ex);
                }
            }
            
            try
            {
                ViewSession.Shutdown();
            }
            catch (Exception ex)
            {
                PluginContext.Log.Error(ex.Message, ex);
            }
            
            // Flushed after every other teardown step so that their log entries are sent; the
            // final message therefore goes to the host log.
            Log.CloseAndFlush();
            PluginContext.Log.Info("Plugin stopped.");
        }
    }
}
