/*
 * Stand-in for the Windows wgl/GDI glue (opengl32.dll wgl*, gdi32, user32, kernel32) on GLX,
 * for running TeldeVo under Mono on Linux/X11. It implements only the entry points that
 * src/Core (RenderContext, WglNative, PixelFormatNative) call. stubs/TeldeVo.dll.config maps
 * those Windows names to this library (libteldevowgl.so); every gl* call goes to Mesa's libGL.
 *
 * - A device context is the X window itself: GetDC(hwnd) returns hwnd (under Mono a control's
 *   Handle is its X window). The library opens its own display connection (XOpenDisplay(NULL)).
 * - A pixel format number is a GLX visual id, chosen with glXChooseVisual (RGBA, double buffer,
 *   depth 24); SetPixelFormat remembers it for the window, wglCreateContext uses it.
 * - The C# side passes handles as 32-bit ints, so rendering contexts and loaded libraries are
 *   handed out as small ids (index + 1) into tables, never as raw pointers.
 * - wglGetProcAddress returns an int too: each address is given through a small jump stub placed
 *   below 2 GB, so that the int is a callable address in a 64-bit process.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <string.h>
#include <strings.h>
#include <sys/mman.h>
#include <GL/glx.h>

#define MAX_HANDLES 64

static Display *display;
static GLXContext contexts[MAX_HANDLES];
static void *libraries[MAX_HANDLES];
static int formatWindows[MAX_HANDLES];
static int formats[MAX_HANDLES];
static unsigned char *stubs;
static int stubCount;

static Display *get_display(void)
{
    if (display == NULL)
        display = XOpenDisplay(NULL);
    return display;
}

/* Windows names that load a Linux library of another name. */
int LoadLibrary(const char *name)
{
    int i;
    void *library = dlopen(strcasecmp(name, "opengl32.dll") == 0 ? "libGL.so.1" : name, RTLD_NOW);
    if (library == NULL)
        return 0;
    for (i = 0; i < MAX_HANDLES; i++)
        if (libraries[i] == NULL || libraries[i] == library)
        {
            libraries[i] = library;
            return i + 1;
        }
    return 0;
}

int GetDC(int hwnd)
{
    return hwnd;
}

int ReleaseDC(int hwnd, int hdc)
{
    return 1;
}

int ChoosePixelFormat(int hdc, const void *descriptor)
{
    int attributes[] = { GLX_RGBA, GLX_DOUBLEBUFFER, GLX_DEPTH_SIZE, 24, None };
    Display *dpy = get_display();
    XVisualInfo *visual;
    int format;

    if (dpy == NULL)
        return 0;
    visual = glXChooseVisual(dpy, DefaultScreen(dpy), attributes);
    if (visual == NULL)
        return 0;
    format = (int)visual->visualid;
    XFree(visual);
    return format;
}

int SetPixelFormat(int hdc, int format, const void *descriptor)
{
    int i;
    for (i = 0; i < MAX_HANDLES; i++)
        if (formatWindows[i] == 0 || formatWindows[i] == hdc)
        {
            formatWindows[i] = hdc;
            formats[i] = format;
            return 1;
        }
    return 0;
}

int wglCreateContext(int hdc)
{
    Display *dpy = get_display();
    XVisualInfo pattern, *visual;
    int count, i;

    if (dpy == NULL)
        return 0;
    for (i = 0; i < MAX_HANDLES && formatWindows[i] != hdc; i++)
        ;
    if (i == MAX_HANDLES)
        return 0;
    pattern.visualid = (VisualID)formats[i];
    visual = XGetVisualInfo(dpy, VisualIDMask, &pattern, &count);
    if (visual == NULL)
        return 0;
    for (i = 0; i < MAX_HANDLES && contexts[i] != NULL; i++)
        ;
    if (i < MAX_HANDLES)
        contexts[i] = glXCreateContext(dpy, visual, NULL, True);
    XFree(visual);
    return i < MAX_HANDLES && contexts[i] != NULL ? i + 1 : 0;
}

int wglMakeCurrent(int hdc, int hglrc)
{
    Display *dpy = get_display();

    if (dpy == NULL)
        return 0;
    if (hglrc == 0)
        return glXMakeCurrent(dpy, None, NULL);
    if (hglrc < 0 || hglrc > MAX_HANDLES || contexts[hglrc - 1] == NULL)
        return 0;
    return glXMakeCurrent(dpy, (GLXDrawable)(unsigned int)hdc, contexts[hglrc - 1]);
}

int wglDeleteContext(int hglrc)
{
    if (hglrc <= 0 || hglrc > MAX_HANDLES || contexts[hglrc - 1] == NULL)
        return 0;
    if (glXGetCurrentContext() == contexts[hglrc - 1])
        glXMakeCurrent(display, None, NULL);
    glXDestroyContext(display, contexts[hglrc - 1]);
    contexts[hglrc - 1] = NULL;
    return 1;
}

int wglGetCurrentContext(void)
{
    GLXContext current = glXGetCurrentContext();
    int i;

    for (i = 0; current != NULL && i < MAX_HANDLES; i++)
        if (contexts[i] == current)
            return i + 1;
    return 0;
}

int SwapBuffers(int hdc)
{
    Display *dpy = get_display();

    if (dpy == NULL)
        return 0;
    glXSwapBuffers(dpy, (GLXDrawable)(unsigned int)hdc);
    return 1;
}

int wglGetProcAddress(const char *name)
{
    uintptr_t address = (uintptr_t)glXGetProcAddress((const GLubyte *)name);
    unsigned char *stub;

    if (address == 0)
        return 0;
#if !defined(__aarch64__) && !defined(__x86_64__)
    return (int)address;
#else
    if (stubs == NULL)
    {
        /* One page of jump stubs, asked for at 256 MB so that its addresses fit in an int. */
        stubs = mmap((void *)0x10000000, 4096, PROT_READ | PROT_WRITE | PROT_EXEC,
            MAP_PRIVATE | MAP_ANONYMOUS, -1, 0);
        if (stubs == MAP_FAILED || (uintptr_t)stubs + 4096 > 0x80000000u)
        {
            if (stubs != MAP_FAILED)
                munmap(stubs, 4096);
            stubs = NULL;
            return 0;
        }
    }
    if (stubCount >= 4096 / 16)
        return 0;
    stub = stubs + 16 * stubCount++;
#if defined(__aarch64__)
    {
        /* ldr x16, #8; br x16; .quad address */
        uint32_t code[2] = { 0x58000050u, 0xd61f0200u };
        memcpy(stub, code, 8);
        memcpy(stub + 8, &address, 8);
    }
#elif defined(__x86_64__)
    /* movabs rax, address; jmp rax */
    stub[0] = 0x48;
    stub[1] = 0xb8;
    memcpy(stub + 2, &address, 8);
    stub[10] = 0xff;
    stub[11] = 0xe0;
#endif
    __builtin___clear_cache((char *)stub, (char *)stub + 16);
    return (int)(uintptr_t)stub;
#endif
}
