/* Stand-in for Windows User32.dll under Mono: FindWindow and SendMessage with FormMain's
 * signatures, each handed to the managed half User32Stub.dll beside this library through
 * Mono's embedding API (the symbols come from the running mono-sgen, no libmono is linked). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>

typedef void MonoDomain;
typedef void MonoAssembly;
typedef void MonoImage;
typedef void MonoMethodDesc;
typedef void MonoMethod;
typedef void MonoObject;
typedef void MonoString;

MonoDomain *mono_domain_get(void);
MonoAssembly *mono_domain_assembly_open(MonoDomain *domain, const char *name);
MonoImage *mono_assembly_get_image(MonoAssembly *assembly);
MonoMethodDesc *mono_method_desc_new(const char *name, int include_namespace);
MonoMethod *mono_method_desc_search_in_image(MonoMethodDesc *desc, MonoImage *image);
MonoObject *mono_runtime_invoke(MonoMethod *method, void *obj, void **params, MonoObject **exc);
MonoString *mono_string_new(MonoDomain *domain, const char *text);
void *mono_object_unbox(MonoObject *obj);

static MonoObject *invoke(const char *method_name, void **params)
{
    Dl_info info;
    char path[4096];
    dladdr((void *)invoke, &info);
    snprintf(path, sizeof(path), "%s", info.dli_fname);
    snprintf(strrchr(path, '/') + 1, sizeof(path) - strlen(path), "User32Stub.dll");

    MonoDomain *domain = mono_domain_get();
    MonoImage *image = mono_assembly_get_image(mono_domain_assembly_open(domain, path));
    MonoMethod *method = mono_method_desc_search_in_image(mono_method_desc_new(method_name, 1), image);
    MonoObject *exc = NULL;
    MonoObject *result = mono_runtime_invoke(method, NULL, params, &exc);
    return exc == NULL ? result : NULL;
}

int FindWindow(const char *class_name, const char *window_name)
{
    MonoDomain *domain = mono_domain_get();
    void *params[2];
    params[0] = class_name == NULL ? NULL : mono_string_new(domain, class_name);
    params[1] = window_name == NULL ? NULL : mono_string_new(domain, window_name);
    MonoObject *result = invoke("User32Stub.User32:FindWindow(string,string)", params);
    return result == NULL ? 0 : *(int *)mono_object_unbox(result);
}

void *SendMessage(int hwnd, int msg, void *wparam, void *lparam)
{
    void *params[4] = { &hwnd, &msg, &wparam, &lparam };
    MonoObject *result = invoke("User32Stub.User32:SendMessage(int,int,intptr,intptr)", params);
    return result == NULL ? NULL : *(void **)mono_object_unbox(result);
}
