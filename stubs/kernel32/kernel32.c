/*
 * Stand-in for kernel32's FlushFileBuffers on machines without Windows (built as libkernel32.so,
 * which Mono finds next to the exe). Under Mono a FileStream's Handle is its file descriptor, so
 * the buffers are flushed by fsync. Nonzero means success, as in the Win32 call.
 */
#include <stdint.h>
#include <unistd.h>

int FlushFileBuffers(intptr_t handle)
{
    return fsync((int)handle) == 0;
}
