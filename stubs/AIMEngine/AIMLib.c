/* Stand-in for the maker's native Analyze Impact engine AIMLib.dll (loaded by TBasePRIVILIA through LoadLibrary and
   its InitializeEngine/FreeEngine exports). This shared object only carries the two exports: it runs inside the Mono
   process that loaded it and hands each call, through Mono's embedding API, to the managed engine
   AIMEngine.TEngine in AIMEngine.dll beside it, in the calling thread's application domain. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <string.h>

typedef struct _Mono Mono;
extern Mono *mono_domain_get(void);
extern Mono *mono_domain_assembly_open(Mono *domain, const char *name);
extern Mono *mono_assembly_get_image(Mono *assembly);
extern Mono *mono_class_from_name(Mono *image, const char *name_space, const char *name);
extern Mono *mono_class_get_method_from_name(Mono *klass, const char *name, int param_count);
extern Mono *mono_runtime_invoke(Mono *method, void *obj, void **params, Mono **exc);
extern void *mono_object_unbox(Mono *obj);

static Mono *Method(const char *aName, int aCount)
{
    Dl_info vInfo;
    char vPath[4096];
    if (!dladdr((void *)Method, &vInfo) || strlen(vInfo.dli_fname) >= sizeof(vPath) - 32)
        return 0;
    strcpy(vPath, vInfo.dli_fname);
    char *vSlash = strrchr(vPath, '/');
    strcpy(vSlash ? vSlash + 1 : vPath, "AIMEngine.dll");
    Mono *vAssembly = mono_domain_assembly_open(mono_domain_get(), vPath);
    Mono *vClass = vAssembly ? mono_class_from_name(mono_assembly_get_image(vAssembly), "AIMEngine", "TEngine") : 0;
    return vClass ? mono_class_get_method_from_name(vClass, aName, aCount) : 0;
}

/* Returns the engine object, -1 when the managed engine cannot be reached. */
int InitializeEngine(intptr_t aCaller, intptr_t aWnd, const uint16_t *aLogPath, const uint16_t *aLogName,
                     intptr_t aLogSize, intptr_t aTotalLog, int aDebug)
{
    Mono *vMethod = Method("InitializeEngine", 2), *vExc = 0;
    void *vArgs[2] = { &aCaller, &aWnd };
    Mono *vResult = vMethod ? mono_runtime_invoke(vMethod, 0, vArgs, &vExc) : 0;
    return vResult && !vExc ? *(int *)mono_object_unbox(vResult) : -1;
}

void FreeEngine(int aEngine)
{
    Mono *vMethod = Method("FreeEngine", 1), *vExc = 0;
    void *vArgs[1] = { &aEngine };
    if (vMethod)
        mono_runtime_invoke(vMethod, 0, vArgs, &vExc);
}
