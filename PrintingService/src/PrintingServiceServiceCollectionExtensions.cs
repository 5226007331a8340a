/*
 * Registers the printing service's components in a dependency injection container, all as
 * singletons. The registry passed in by the caller is registered as itself. It is also handed
 * straight to the serializer and registry-service factories, so those share that same instance.
 * The container builds the other services from their constructor dependencies.
 */
using Microsoft.Extensions.DependencyInjection;
using PrintingService.Drivers;

namespace PrintingService
{
    public static class PrintingServiceServiceCollectionExtensions
    {
        public static void AddPrintingService(this IServiceCollection serviceCollection, IPrinterTypeRegistry printerTypeRegistry) 
        {
            // Registered under IPrinterTypeRegistry, the static type of the argument.
            serviceCollection.AddSingleton(printerTypeRegistry);
            serviceCollection.AddSingleton<IPrinterDriverFactoryService, PrinterDriverFactoryService>();
            serviceCollection.AddSingleton<IObjectSerializerService>((sp) => 
            {

                return new ObjectSerializerService(printerTypeRegistry);
            });
            serviceCollection.AddSingleton<IPrinterTypeRegistryService>((sp) =>
            {

                return new PrinterTypeRegistryService(printerTypeRegistry);
            });
         
            serviceCollection.AddSingleton<Abstractions.IPrintingService, PrintingServiceServer>();
            serviceCollection.AddSingleton<IPrintingServicePathProvider, DefaultPrintingServicePathProvider>();
            serviceCollection.AddSingleton<ILoggingControllerService, LoggingControllerService>();
            serviceCollection.AddSingleton<IUsbDeviceManager, WinUsbDeviceManager>();
            serviceCollection.AddSingleton<IPSSettingsService, PSSettingsService>();
            serviceCollection.AddSingleton<IPrinterPortFactory, WinPrinterPortFactory>();
        }
    }
}
