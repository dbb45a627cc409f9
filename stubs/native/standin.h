/* Shared by the native stand-ins that do their work in managed code: an export built with FORWARD
 * hands its call on to the static method of the same name in class NativeStandIns.<STANDIN_CLASS>
 * of NativeStandIns.dll (beside this library), through Mono's embedding API. The symbols come
 * from the mono process that loads the library, so it is not linked against libmono. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <mono/metadata/appdomain.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/class.h>
#include <mono/metadata/object.h>
#include <mono/metadata/threads.h>

/* Asks NativeStandIns.Exports.Entry for a function pointer to the managed method. */
static void *standin_entry(const char *name)
{
    MonoDomain *domain = mono_domain_get();
    MonoAssembly *assembly;
    MonoMethod *entry;
    MonoObject *result, *exc = NULL;
    void *args[2];
    char path[4096];
    Dl_info info;
    char *slash;

    if (domain == NULL)
        mono_thread_attach(domain = mono_get_root_domain());
    if (!dladdr((void *)standin_entry, &info) || strlen(info.dli_fname) > sizeof path - 32)
        goto fail;
    strcpy(path, info.dli_fname);
    slash = strrchr(path, '/');
    strcpy(slash ? slash + 1 : path, "NativeStandIns.dll");
    assembly = mono_domain_assembly_open(domain, path);
    if (assembly == NULL)
        goto fail;
    entry = mono_class_get_method_from_name(
        mono_class_from_name(mono_assembly_get_image(assembly), "NativeStandIns", "Exports"), "Entry", 2);
    args[0] = mono_string_new(domain, STANDIN_CLASS);
    args[1] = mono_string_new(domain, name);
    result = mono_runtime_invoke(entry, NULL, args, &exc);
    if (exc == NULL && result != NULL && *(void **)mono_object_unbox(result) != NULL)
        return *(void **)mono_object_unbox(result);
fail:
    fprintf(stderr, "%s stand-in: no managed %s in NativeStandIns.dll\n", STANDIN_CLASS, name);
    abort();
}

#define FORWARD(ret, name, params, args)               \
    ret name params                                    \
    {                                                  \
        static ret(*managed) params;                   \
        if (managed == NULL)                           \
            managed = standin_entry(#name);            \
        return managed args;                           \
    }
